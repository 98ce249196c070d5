/*
 * Contract for validating and committing an electronic loadout note. Each call takes the request
 * with its metadata and returns an ElnServiceResult.
 */
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices
{
    interface IServiceWrapper
    {
        ElnServiceResult ValidateElectronicLoadoutNote(ElectronicLoadoutNoteRequest electronicLoadoutNoteValidateRequest, RequestMetaData requestMetaData);

        ElnServiceResult CommitElectronicLoadoutNote(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest, RequestMetaData requestMetaData);
    }
}
