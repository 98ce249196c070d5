/*
 * Carries the outcome of a validate or commit: the error list, the request it concerns and, when a
 * mapped Fenlaria message is given, that message as text from ToObjectString. Every constructor
 * copies the errors into a new list, so an empty list means no errors were reported; the
 * properties are get-only and set once here.
 */
using System.Collections.Generic;
using System.Linq;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Extenstions;
using Torvovia.JalroLor.Services.ZalvoVia.FenlariaLoadoutNoteService;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    public class ElnServiceResult
    {
        public ElectronicLoadoutNoteRequest Result { get; }
        public List<string> Errors { get; }
        public string SerializedObjectThatWasSentToFenlaria { get; }

        public ElnServiceResult(IEnumerable<string> errors)
        {
            // A null sequence throws from ToList; each constructor sets Errors to a fresh list, so
            // Errors is never null after construction.
            Errors = errors.ToList();
        }

        public ElnServiceResult(string error, ElectronicLoadoutNoteRequest result)
        {
            // A null error still yields a one-item list holding null, so Errors.Count is 1.
            Errors = new List<string> { error };
            Result = result;
        }

        public ElnServiceResult(IEnumerable<string> errors, ElectronicLoadoutNoteRequest result)
        {
            Errors = errors.ToList();
            Result = result;
        }

        public ElnServiceResult(IEnumerable<string> errors, ElectronicLoadoutNoteRequest result, ZelnRfcProcessLoadoutNote fenlariaObject)
        {
            Errors = errors.ToList();
            Result = result;
            // A null message leaves the text null rather than throwing.
            SerializedObjectThatWasSentToFenlaria = fenlariaObject?.ToObjectString();
        }

        public ElnServiceResult(IEnumerable<string> errors, ElectronicLoadoutNoteRequest result, ZelnRfcValidateLoadoutNote fenlariaObject)
        {
            Errors = errors.ToList();
            Result = result;
            SerializedObjectThatWasSentToFenlaria = fenlariaObject?.ToObjectString();
        }

        public ElnServiceResult(string error, ElectronicLoadoutNoteRequest result, ZelnRfcProcessLoadoutNote fenlariaObject)
        {
            Errors = new List<string> { error };
            Result = result;
            SerializedObjectThatWasSentToFenlaria = fenlariaObject?.ToObjectString();
        }
        public ElnServiceResult(string error, ElectronicLoadoutNoteRequest result, ZelnRfcValidateLoadoutNote fenlariaObject)
        {
            Errors = new List<string> { error };
            Result = result;
            SerializedObjectThatWasSentToFenlaria = fenlariaObject?.ToObjectString();
        }

    }
}
