/*
 * Turns generated loadout note request objects into JSON-like text and supplies the two string
 * helpers this uses. Both ToObjectString overloads build the text the same way. Batches go to one
 * object. The header's public properties are read by reflection, formatted by FormattedString and
 * wrapped by Quote. The text is put together by string interpolation, not by a serializer.
 */
using Torvovia.JalroLor.Services.ZalvoVia.FenlariaLoadoutNoteService;
using System.Linq;
using System.Reflection;
using System.Globalization;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Extenstions
{
    public static class FenlariaExtensions
    {
        public static string ToObjectString(this ZelnRfcProcessLoadoutNote note)
        {
            // Each batch becomes a "BatchNo" pair in the same braces, so batches A1 and B2 give
            // {"BatchNo": "A1", "BatchNo": "B2"}. Null batches or a null header give empty braces,
            // and a null property value is written as bare null.
            return @$"{{""ILoadoutBatchesT"": {{{string.Join(", ", note.ILoadoutBatchesT?.Select(x => @$"""BatchNo"": ""{x.BatchNo}""") ?? new System.Collections.Generic.List<string>())}}}, ""ILoadoutNo"": ""{note.ILoadoutNo}"", ""ILoadoutHd"": {{{string.Join(", ", note.ILoadoutHd?.GetType().GetProperties().Select(x => $@"""{x.Name}"": {x.GetValue(note.ILoadoutHd)?.FormattedString().Quote() ?? "null"}") ?? new System.Collections.Generic.List<string>())}}} }}";
        }

        public static string ToObjectString(this ZelnRfcValidateLoadoutNote note)
        {
            // Same layout as the process overload, applied to the validate note.
            return @$"{{""ILoadoutBatchesT"": {{{string.Join(", ", note.ILoadoutBatchesT?.Select(x => @$"""BatchNo"": ""{x.BatchNo}""") ?? new System.Collections.Generic.List<string>())}}}, ""ILoadoutNo"": ""{note.ILoadoutNo}"", ""ILoadoutHd"": {{{string.Join(", ", note.ILoadoutHd?.GetType().GetProperties().Select(x => $@"""{x.Name}"": {x.GetValue(note.ILoadoutHd)?.FormattedString().Quote() ?? "null"}") ?? new System.Collections.Generic.List<string>())}}} }}";
        }

        /// <summary>
        /// Wraps the text in double quotes and escapes nothing inside it.
        /// </summary>
        public static string Quote(this string note) => $"\"{note}\"";

        /// <summary>
        /// Decimals use the invariant culture, so 12.5m always prints as 12.5 and never 12,5. A
        /// null obj falls to ToString, so callers guard with ?. as ToObjectString does.
        /// </summary>
        public static string FormattedString(this object obj) => obj switch
        {
            decimal d => d.ToString(CultureInfo.InvariantCulture),
            _ => obj.ToString()
        };
    }
}
