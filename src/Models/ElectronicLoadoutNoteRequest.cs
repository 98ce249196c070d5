using System;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    /// <summary>
    /// SharedContainer and ZgsEu switch which validation rules apply.
    /// </summary>
    public class ElectronicLoadoutNoteRequest : RequestBase
    {
        public bool SharedContainer { get; set; }
        public bool ZgsEu { get; set; }

        /// <summary>
        /// The setter is public and the getter private, so callers can only supply a sink, and
        /// logging goes through LogToCallBack.
        /// </summary>
        public Action<string> LoggingCallback { private get; set; }

        /// <summary>
        /// Logging must never break the send path. A null callback does nothing, and callback
        /// exceptions are swallowed.
        /// </summary>
        public void LogToCallBack(string logMessage)
        {
            try
            {
                LoggingCallback?.Invoke(logMessage);
            }
            catch (Exception)
            {
                //we do not want to propagate the exception if there is a problem logging
            }
        }
    }
}
