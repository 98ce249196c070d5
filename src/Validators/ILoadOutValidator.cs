/*
 * Contract that checks a loadout note request separately for validate and commit, and gives each
 * result as an ElnServiceResult.
 */
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Validators
{
    public interface ILoadOutValidator
    {
        ElnServiceResult ValidateValidateRequest(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest);

        ElnServiceResult ValidateCommitRequest(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest);
    }
}
