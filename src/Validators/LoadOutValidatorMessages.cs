/*
 * Fixed English error texts for loadout note fields. Each one states whether a field is required
 * and its maximum length, numeric precision or allowed value. Because they are const strings, the
 * text is compiled into every place that uses them. BatchError is the only one with a format
 * placeholder.
 */
namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Validators
{
    internal static class LoadOutValidatorMessages
    {
        public const string LoadOutNumberError = "Loadout Number is required and cannot be more than 10 characters";
        public const string SupplyYearError = "Supply Year is required and cannot be more than 4 characters";
        /// <summary>
        /// The message says to send the bare delivery number because the supplier code is appended
        /// later, so the 8-character cap applies before that join.
        /// </summary>
        public const string DeliveryNumberError = "Delivery Number is required and cannot be more than 8 characters (do not append Supplier code as this will be done within this service to create a Delivery Reference)";
        public const string LoadPortError = "Load Port is required and cannot be more than 5 characters";
        public const string PlaceOfReceiptError = "Place of Receipt cannot be more than 5 characters";
        public const string PortExportError = "Export Port cannot be more than 5 characters";
        public const string ProtocolError = "Protocol cannot be more than 1 character";
        public const string ShipmentNumberError = "Shipment Number is required and cannot be more be no more than 10 characters";
        public const string DestinationPortError = "Destination Port is required and cannot be more than 5 characters";
        public const string ContainerIdError = "Container Id is required and cannot be more than 4 characters";
        public const string ContainerNumberError = "Container Number is required and cannot be more than 20 characters";
        public const string LoadTotalQuantityError = "Load Total Quantity is required and cannot be more more than 2 characters";
        public const string ContainerTotalQuantityError = "Container Total Quantity cannot be more than 2 characters";
        public const string TemporarySealError = "Temporary Seal cannot be more than 20 characters";
        public const string PermanentSealError = "Permanent Seal cannot be more than 20 characters";

        public const string TemperatureRecorderNumberError = "Temperature Recorder Number is required and cannot be more than 20 characters";

        public const string TemperatureRecorderNumber2Error = "Temperature Recorder Number2 cannot be more than 20 characters";

        public const string TemperatureRecorderNumber3Error = "Temperature Recorder Number3 cannot be more than 20 characters";

        /// <summary>
        /// Under this rule, ten total digits with two after the point leave eight before it. So
        /// 12345678.99 fits and 123456789.5 does not.
        /// </summary>
        public const string TareWeightError = "Tare Weight must be a decimal with a maximum of 10 total digits and 2 decimal digits";
        /// <summary>
        /// By the same rule, five total digits leave three before the point, so 123.45 is the
        /// widest allowed value.
        /// </summary>
        public const string LoTempError = "Lo Temp must be a decimal with a maximum of 5 total digits and 2 decimal digits";
        public const string ContainerSizeError = "Container Size cannot be more than 2 characters";
        public const string ContainerTypeError = "Container Type cannot be more than 3 characters";
        public const string CarrierNameError = "Carrier Name cannot be more than 8 characters";
        public const string TruckIdError = "Truck Id is required cannot be more than 10 characters";
        /// <summary>
        /// {0} is a composite format slot, so the text needs string.Format with a batch value. For
        /// example, string.Format(BatchError, "7") gives "Batch 7 cannot be more than 10
        /// characters". Used raw, the braces show literally.
        /// </summary>
        public const string BatchError = "Batch {0} cannot be more than 10 characters";
        /// <summary>
        /// The limit of 24 is written into the text, so it must be edited by hand if a batch limit
        /// changes.
        /// </summary>
        public const string BatchSizeError = "Maximum number of batches exceeded. The maximum is 24";
        public const string BatchRequiredError = "At least one batch is required";
        public const string VersionNumberError = "Version Number cannot be more than 2 characters";
        /// <summary>
        /// Only X is named as the accepted value.
        /// </summary>
        public const string DeletionFlagError = "Deletion Flag must only be set to a single character - X";
        public const string SupplierCodeError = "Supplier Code is required and cannot be more than 3 characters";
    }
}
