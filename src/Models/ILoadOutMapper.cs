/*
 * Contract that maps one electronic loadout note request to the generated process note for commit
 * or the validate note.
 */
using Torvovia.JalroLor.Services.ZalvoVia.FenlariaLoadoutNoteService;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    internal interface ILoadOutMapper
    {
        ZelnRfcProcessLoadoutNote MapCommit(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest);
        ZelnRfcValidateLoadoutNote MapValidate(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest);
    }
}
