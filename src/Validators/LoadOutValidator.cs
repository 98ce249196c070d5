/*
 * Checks a loadout-note request against presence, length and decimal-size rules. Both public
 * methods run the same ValidateRequestBase checks and differ only in their log messages; every
 * rule is checked and all failures are collected, so one call reports every problem at once. Some
 * rules depend on the request's flags: SharedContainer relaxes the first temperature recorder,
 * while ZgsEu adds the second and third recorders and the tare weight and drops the truck id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Validators
{
    internal class LoadOutValidator : ILoadOutValidator
    {
        public ElnServiceResult ValidateValidateRequest(ElectronicLoadoutNoteRequest loadoutSubmitRequest)
        {
            loadoutSubmitRequest.LogToCallBack("Started validation of validate request");
            // The result holds the request and an error list; an empty list means every check
            // passed.
            var result = new ElnServiceResult(ValidateRequestBase(loadoutSubmitRequest), loadoutSubmitRequest);
            loadoutSubmitRequest.LogToCallBack("Finished validation of validate request");

            return result;
        }

        public ElnServiceResult ValidateCommitRequest(ElectronicLoadoutNoteRequest loadoutSubmitRequest)
        {
            loadoutSubmitRequest.LogToCallBack("Started validation of commit request");
            var validateRequestBase = ValidateRequestBase(loadoutSubmitRequest);
            loadoutSubmitRequest.LogToCallBack("Finished validation of commit request");
            return new ElnServiceResult(validateRequestBase, loadoutSubmitRequest);
        }

        /// <summary>
        /// Messages come from LoadOutValidatorMessages in the order of the checks below, so the
        /// error order is fixed.
        /// </summary>
        private IList<string> ValidateRequestBase(ElectronicLoadoutNoteRequest loadoutSubmitRequest)
        {
            var errors = new List<string>();

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.LoadoutNumber, 10))
            {
                errors.Add(LoadOutValidatorMessages.LoadOutNumberError);
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.DeliveryNumber, 8))
            {
                errors.Add(LoadOutValidatorMessages.DeliveryNumberError);
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.LoadPort, 5))
            {
                errors.Add(LoadOutValidatorMessages.LoadPortError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.PlaceOfReceipt, 5))
            {
                errors.Add(LoadOutValidatorMessages.PlaceOfReceiptError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ExportPort, 5))
            {
                errors.Add(LoadOutValidatorMessages.PortExportError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.LoadoutProtocol, 1))
            {
                errors.Add(LoadOutValidatorMessages.ProtocolError);
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.ShipmentNumber, 10))
            {
                errors.Add(LoadOutValidatorMessages.ShipmentNumberError);
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.DestinationPort, 5))
            {
                errors.Add(LoadOutValidatorMessages.DestinationPortError);
            }

            // Up to 4 characters pass here, yet the mapper later replaces any id longer than 3
            // with "100".
            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.ContainerId, 4))
            {
                errors.Add(LoadOutValidatorMessages.ContainerIdError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ContainerNumber, 20))
            {
                errors.Add(LoadOutValidatorMessages.ContainerNumberError);
            }

            // Length is text length, not value: "12" passes but "100" fails, and so does "007".
            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TotalLoadoutQuantity, 2))
            {
                errors.Add(LoadOutValidatorMessages.LoadTotalQuantityError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.TotalContainerQuantity, 2))
            {
                errors.Add(LoadOutValidatorMessages.ContainerTotalQuantityError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.TemporarySeal, 20))
            {
                errors.Add(LoadOutValidatorMessages.TemporarySealError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.PermanentSeal, 20))
            {
                errors.Add(LoadOutValidatorMessages.PermanentSealError);
            }

            // For a shared container the first recorder is not checked at all, not even for
            // length.
            if (!loadoutSubmitRequest.SharedContainer && RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TemperatureRecorderNumber, 20))
            {
                errors.Add(LoadOutValidatorMessages.TemperatureRecorderNumberError);
            }

            if (loadoutSubmitRequest.ZgsEu && RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TemperatureRecorderNumber2, 20))
            {
                errors.Add(LoadOutValidatorMessages.TemperatureRecorderNumber2Error);
            }

            // The third recorder is only length-checked, and only when ZgsEu is set; otherwise any
            // length passes.
            if (loadoutSubmitRequest.ZgsEu && OptionalFieldExceedsLength(loadoutSubmitRequest.TemperatureRecorderNumber3, 20))
            {
                errors.Add(LoadOutValidatorMessages.TemperatureRecorderNumber3Error);
            }

            if (loadoutSubmitRequest.ZgsEu && ExceedsDecimalRestrictions(loadoutSubmitRequest.ContainerTareWeight, 10, 2))
            {
                errors.Add(LoadOutValidatorMessages.TareWeightError);
            }

            // Checked for every request: with limits 5,2, -18.5 becomes "18.5", 3 digits and 1
            // decimal, so it passes.
            if (ExceedsDecimalRestrictions(loadoutSubmitRequest.LoadoutTemperature, 5, 2))
            {
                errors.Add(LoadOutValidatorMessages.LoTempError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ContainerSize, 2))
            {
                errors.Add(LoadOutValidatorMessages.ContainerSizeError);
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ContainerType, 3))
            {
                errors.Add(LoadOutValidatorMessages.ContainerTypeError);
            }

            if (!loadoutSubmitRequest.ZgsEu && RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TruckId, 10))
            {
                errors.Add(LoadOutValidatorMessages.TruckIdError);
            }

            // A request built with the default constructor has 24 null batches, so it passes this
            // check and the per-batch checks below; only a null or empty array is reported.
            if (loadoutSubmitRequest.Batches == null || loadoutSubmitRequest.Batches.Length == 0)
            {
                errors.Add(LoadOutValidatorMessages.BatchRequiredError);
            }
            else
            {
                // 25 or more entries fail; the per-batch checks still run, so over-long batches
                // are reported as well.
                if (ExceedsLength(loadoutSubmitRequest.Batches, 24))
                {
                    errors.Add(LoadOutValidatorMessages.BatchSizeError);
                }

                foreach (var batch in loadoutSubmitRequest.Batches)
                {
                    if (OptionalFieldExceedsLength(batch, 10))
                    {
                        // Each over-long batch adds its own error, formatted with that batch's
                        // text.
                        errors.Add(string.Format(LoadOutValidatorMessages.BatchError, batch));
                    }
                }
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.RevisionNumber, 2))
            {
                errors.Add(LoadOutValidatorMessages.VersionNumberError);
            }

            // Null, blank and "X" pass; "x" fails because the match is case-sensitive, and "XX"
            // adds only one error even though both tests fail.
            if (OptionalFieldExceedsLength(loadoutSubmitRequest.DeletionFlag, 1) || DoesNotMatchAllowedCharacter(loadoutSubmitRequest.DeletionFlag, "X"))
            {
                errors.Add(LoadOutValidatorMessages.DeletionFlagError);
            }

            return errors;
        }

        /// <summary>
        /// Whitespace-only counts as missing, so "   " fails a required field whatever its length.
        /// </summary>
        private bool RequiredFieldIsMissingOrExceedsLength(string value, int maxLength)
        {
            return string.IsNullOrWhiteSpace(value) || value.Length > maxLength;
        }

        /// <summary>
        /// Whitespace-only text is never too long here: six spaces pass a limit of 5.
        /// </summary>
        private bool OptionalFieldExceedsLength(string value, int maxLength)
        {
            return !string.IsNullOrWhiteSpace(value) && value.Length > maxLength;
        }

        private bool ExceedsLength(string[] value, int maxLength)
        {
            return value.Length > maxLength;
        }

        private bool DoesNotMatchAllowedCharacter(string value, string allowedCharacter)
        {
            return !string.IsNullOrWhiteSpace(value) && value != allowedCharacter;
        }

        /// <summary>
        /// Works on the invariant text of the decimal. For example, 123.456 with limits 5,2 gives 6
        /// digits and 3 decimals, so it fails. The sign and trailing zeros don't count, so -123.45
        /// and 1.500 pass.
        /// </summary>
        private bool ExceedsDecimalRestrictions(decimal value, int totalDigits, int fractionalDigits)
        {
            // The "0" before the point keeps a leading zero for values below 1, and that zero then
            // counts as a digit in the next check.
            var stringValue = Math.Abs(value).ToString("0.############################", CultureInfo.InvariantCulture);

            var numberParts = stringValue.Split('.');

            // Digits are counted with the point removed: 0.99 gives "099", three digits, and
            // 999.99 gives five.
            var includesTooManyRelevantDigits = stringValue.Replace(".", string.Empty).Length > totalDigits;

            // Only the part after the point is measured; 12.5 has one fractional digit and passes
            // a limit of 2.
            var  includesTooManyDecimalPlaces = numberParts.Length > 1 && numberParts[1].Length > fractionalDigits;

            return includesTooManyRelevantDigits || includesTooManyDecimalPlaces;
        }
    }
}
