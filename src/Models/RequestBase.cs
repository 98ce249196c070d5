/*
 * Holds the loadout-note fields shared by requests, as plain settable properties that the
 * validator checks and the mapper copies into the Fenlaria header, plus a text dump of every field
 * for logging.
 */
namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    public class RequestBase
    {
        public RequestBase()
        {
            // Starts with 24 null slots, which equals the validator's batch limit and counts as a
            // non-empty batch list; null entries also pass the per-batch length check.
            Batches = new string[24];
        }

        public string LoadoutNumber { get; set; }
        public string SupplyYear { get; set; }
        public string DeliveryNumber { get; set; }
        public string LoadPort { get; set; }
        public string PlaceOfReceipt { get; set; }
        public string ExportPort { get; set; }
        public string LoadoutProtocol { get; set; }
        public string ShipmentNumber { get; set; }
        public string DestinationPort { get; set; }
        /// <summary>
        /// The validator allows up to 4 characters, but the mapper replaces anything longer than 3
        /// with "100".
        /// </summary>
        public string ContainerId { get; set; }
        public string ContainerNumber { get; set; }
        public string TotalLoadoutQuantity { get; set; }
        public string TotalContainerQuantity { get; set; }
        public string TemporarySeal { get; set; }
        public string PermanentSeal { get; set; }
        public string TemperatureRecorderNumber { get; set; }
        public string TemperatureRecorderNumber2 { get; set; }
        public string TemperatureRecorderNumber3 { get; set; }
        public decimal ContainerTareWeight { get; set; }
        public decimal LoadoutTemperature { get; set; }
        public string ContainerSize { get; set; }
        public string ContainerType { get; set; }
        public string CarrierName { get; set; }
        public string TruckId { get; set; }
        public string[] Batches { get; set; }
        public string RevisionNumber { get; set; }
        /// <summary>
        /// The validator accepts only null, empty, whitespace-only or exactly "X",
        /// case-sensitively.
        /// </summary>
        public string DeletionFlag { get; set; }
        public string SupplierCode { get; set; }

        /// <summary>
        /// Interpolation formats the decimals with the current culture, unlike the mapper; null
        /// batch entries show as empty text, and a null Batches array makes string.Join throw.
        /// </summary>
        public override string ToString()
        {
            return $@"LoadoutNumber : {LoadoutNumber}, SupplyYear : { SupplyYear}, DeliveryNumber : {DeliveryNumber}, LoadPort : {LoadPort}, PlaceOfReceipt : {PlaceOfReceipt}, ExportPort : {ExportPort}, LoadoutProtocol : {LoadoutProtocol}, ShipmentNumber : {ShipmentNumber}, DestinationPort : {DestinationPort}, ContainerId : {ContainerId}, ContainerNumber : {ContainerNumber}, TotalLoadoutQuantity : {TotalLoadoutQuantity}, TotalContainerQuantity : {TotalContainerQuantity}, TemporarySeal : {TemporarySeal}, PermanentSeal : {PermanentSeal}, TemperatureRecorderNumber : {TemperatureRecorderNumber}, TemperatureRecorderNumber2 : {TemperatureRecorderNumber2}, TemperatureRecorderNumber3 : {TemperatureRecorderNumber3}, ContainerTareWeight : {ContainerTareWeight}, LoadoutTemperature : {LoadoutTemperature}, ContainerSize : {ContainerSize}, ContainerType : {ContainerType}, CarrierName : {CarrierName}, TruckId : {TruckId}, Batches : {string.Join(", ",Batches)}, RevisionNumber : { RevisionNumber}, DeletionFlag : { DeletionFlag}, SupplierCode: {SupplierCode}";
        }
    }
}
