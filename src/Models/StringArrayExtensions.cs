/*
 * Reads an array slot, giving null for an index at or past the end; negative indexes still throw.
 */
namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    internal static class StringArrayExtensions
    {
        public static string GetStringFromIndex(this string[] array, int index)
        {
            if(array.Length <= index)
            {
                return null;
            }

            return array[index];
        }
    }
}
