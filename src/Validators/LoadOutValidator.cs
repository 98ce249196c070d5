using System;
using System.Collections.Generic;
using System.Globalization;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Validators
{
    /// <summary>
    /// Checks field lengths and formats before mapping. Every failing rule adds its own message, so
    /// one request can return many errors.
    /// </summary>
    internal class LoadOutValidator : ILoadOutValidator
    {
        /// <summary>
        /// Validate and commit requests currently follow exactly the same rules.
        /// </summary>
        public ElnServiceResult ValidateValidateRequest(ElectronicLoadoutNoteRequest loadoutSubmitRequest)
        {
            loadoutSubmitRequest.LogToCallBack("Started validation of validate request");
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
        /// Required fields fail when null, empty or whitespace. Optional fields are checked only
        /// for length. Lengths count characters before any trimming.
        /// </summary>
        private IList<string> ValidateRequestBase(ElectronicLoadoutNoteRequest loadoutSubmitRequest)
        {
            var errors = new List<string>();

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.LoadoutNumber, 10))
            {
                errors.Add("Loadout Number is required and cannot be more than 10 characters");
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.DeliveryNumber, 8))
            {
                // Only the bare delivery number is allowed here. The mapper appends SupplierCode
                // to form DeliveryRef.
                errors.Add("Delivery Number is required and cannot be more than 8 characters (do not append Supplier code as this will be done within this service to create a Delivery Reference)");
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.LoadPort, 5))
            {
                errors.Add("Load Port is required and cannot be more than 5 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.PlaceOfReceipt, 5))
            {
                errors.Add("Place of Receipt cannot be more than 5 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ExportPort, 5))
            {
                errors.Add("Export Port cannot be more than 5 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.LoadoutProtocol, 1))
            {
                errors.Add("Protocol cannot be more than 1 character");
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.ShipmentNumber, 10))
            {
                errors.Add("Shipment Number is required and cannot be more be no more than 10 characters");
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.DestinationPort, 5))
            {
                errors.Add("Destination Port is required and cannot be more than 5 characters");
            }

            // Up to 4 characters passes here, but the mapper replaces any ContainerId longer than
            // 3 with "100".
            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.ContainerId, 4))
            {
                errors.Add("Container Id is required and cannot be more than 4 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ContainerNumber, 20))
            {
                errors.Add("Container Number is required and cannot be more than 20 characters");
            }

            if (RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TotalLoadoutQuantity, 2))
            {
                errors.Add("Load Total Quantity is required and cannot be more more than 2 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.TotalContainerQuantity, 2))
            {
                errors.Add("Container Total Quantity cannot be more than 2 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.TemporarySeal, 20))
            {
                errors.Add("Temporary Seal cannot be more than 20 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.PermanentSeal, 20))
            {
                errors.Add("Permanent Seal cannot be more than 20 characters");
            }

            // A shared container does not need the first temperature recorder.
            if (!loadoutSubmitRequest.SharedContainer && RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TemperatureRecorderNumber, 20))
            {
                errors.Add("Temperature Recorder Number is required and cannot be more than 20 characters");
            }

            // Only ZgsEu requests must have a second recorder number.
            if (loadoutSubmitRequest.ZgsEu && RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TemperatureRecorderNumber2, 20))
            {
                errors.Add("Temperature Recorder Number2 cannot be more than 20 characters");
            }

            if (loadoutSubmitRequest.ZgsEu && OptionalFieldExceedsLength(loadoutSubmitRequest.TemperatureRecorderNumber3, 20))
            {
                errors.Add("Temperature Recorder Number3 cannot be more than 20 characters");
            }

            // Tare weight is checked only for ZgsEu requests. For others, any value is mapped as
            // is.
            if (loadoutSubmitRequest.ZgsEu && ExceedsDecimalRestrictions(loadoutSubmitRequest.ContainerTareWeight, 10, 2))
            {
                errors.Add("Tare Weight must be a decimal with a maximum of 10 total digits and 2 decimal digits");
            }

            // The value 0 passes this check, and so does an unset temperature.
            if (ExceedsDecimalRestrictions(loadoutSubmitRequest.LoadoutTemperature, 5, 2))
            {
                errors.Add("Lo Temp must be a decimal with a maximum of 5 total digits and 2 decimal digits");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ContainerSize, 2))
            {
                errors.Add("Container Size cannot be more than 2 characters");
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.ContainerType, 3))
            {
                errors.Add("Container Type cannot be more than 3 characters");
            }

            // Truck Id is required only when the request is not ZgsEu.
            if (!loadoutSubmitRequest.ZgsEu && RequiredFieldIsMissingOrExceedsLength(loadoutSubmitRequest.TruckId, 10))
            {
                errors.Add("Truck Id is required cannot be more than 10 characters");
            }

            // A new RequestBase already holds 24 null entries, so this error only appears when
            // Batches is replaced with null or an empty array.
            if (loadoutSubmitRequest.Batches == null || loadoutSubmitRequest.Batches.Length == 0)
            {
                errors.Add("At least one batch is required");
            }
            else
            {
                // The limit is 24 entries, which is the size of the default array.
                if (ExceedsLength(loadoutSubmitRequest.Batches, 24))
                {
                    errors.Add("Maximum number of batches exceeded. The maximum is 24");
                }

                foreach (var batch in loadoutSubmitRequest.Batches)
                {
                    // Null or blank entries pass here and are still mapped as batches with a null
                    // or blank number.
                    if (OptionalFieldExceedsLength(batch, 10))
                    {
                        errors.Add($"Batch {batch} cannot be more than 10 characters");
                    }
                }
            }

            if (OptionalFieldExceedsLength(loadoutSubmitRequest.RevisionNumber, 2))
            {
                errors.Add("Version Number cannot be more than 2 characters");
            }

            // The flag may only be empty or exactly "X", in upper case. "XX" fails the length
            // check and "x" fails the match.
            if (OptionalFieldExceedsLength(loadoutSubmitRequest.DeletionFlag, 1) || DoesNotMatchAllowedCharacter(loadoutSubmitRequest.DeletionFlag, "X"))
            {
                errors.Add("Deletion Flag must only be set to a single character - X");
            }

            return errors;
        }

        private bool RequiredFieldIsMissingOrExceedsLength(string value, int maxLength)
        {
            return string.IsNullOrWhiteSpace(value) || value.Length > maxLength;
        }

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
            var stringValue = Math.Abs(value).ToString("0.############################", CultureInfo.InvariantCulture);

            var numberParts = stringValue.Split('.');

            var includesTooManyRelevantDigits = stringValue.Replace(".", string.Empty).Length > totalDigits;

            var  includesTooManyDecimalPlaces = numberParts.Length > 1 && numberParts[1].Length > fractionalDigits;

            return includesTooManyRelevantDigits || includesTooManyDecimalPlaces;
        }
    }
}
