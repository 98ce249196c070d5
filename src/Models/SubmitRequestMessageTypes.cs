/*
 * One-letter message type codes: S, E, A, W and I, exposed as constants for comparison with submit
 * responses.
 */
namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    public static class SubmitRequestMessageTypes
    {
        public const string Success = "S";
        public const string Error = "E";
        public const string Abort = "A";
        public const string Warning = "W";
        public const string Information = "I";
    }
}
