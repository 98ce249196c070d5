/*
 * A generic result holder whose three message lists start empty, so callers can add to them at
 * once; the setters can still replace any list, even with null.
 */
using System.Collections.Generic;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    public class ServiceResult<T>
    {
        public T Result { get; set; }
        public List<string> Errors { get; set; }
        public List<string> Warnings { get; set; }

        public List<string> Information { get; set; }
        public string SuccessMessage { get; set; }

        public ServiceResult()
        {
            Errors = new List<string>();
            Warnings = new List<string>();
            Information = new List<string>();
        }
    }
}
