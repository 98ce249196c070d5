/*
 * Describes the SOAP messages of the loadout note service and a client that sends them. The two
 * request types carry the same loadout number, header and batch list, and the two responses carry
 * only an error list. Because they are separate types, each operation's body element has its own
 * name. A caller passes a body object to a public client method. That method wraps it in an
 * unwrapped message contract, sends it through the channel via the explicit interface member, and
 * returns the body of the response.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
namespace Torvovia.JalroLor.Services.ZalvoVia.FenlariaLoadoutNoteService {
    // The rest of the service reference of RemediationService: the XmlSerializer types it sends and
    // receives, its message contracts and its client. Every element is in the contract's namespace.

    [XmlTypeAttribute(Namespace="http://schemas.nevatech.com/services/")]
    public class ZelnRfcBatchS {
        public string BatchNo { get; set; }
    }

    [XmlTypeAttribute(Namespace="http://schemas.nevatech.com/services/")]
    public class ZelnHdS {
        public string CarrierName { get; set; }
        public string ContainerId { get; set; }
        public string ContainerNo { get; set; }
        public string ContainerSize { get; set; }
        public string ContTotalQty { get; set; }
        public string ContainerType { get; set; }
        public string DeliveryRef { get; set; }
        public string DestinationPort { get; set; }
        public string LoadoutTemperature { get; set; }
        public string LoadPort { get; set; }
        public string LoadTotalQty { get; set; }
        public string PermanentSeal { get; set; }
        public string PlaceOfReceipt { get; set; }
        public string ExportPort { get; set; }
        public string LoProtocol { get; set; }
        public string Remarks { get; set; }
        public string ShipmentNo { get; set; }
        /// <summary>
        /// This is the only non-string member of the header; XmlSerializer writes a decimal
        /// culture-invariantly, with a point as separator, whatever the current culture is.
        /// </summary>
        public decimal TareWeight { get; set; }
        public string TemperatureRecorder1 { get; set; }
        public string TemperatureRecorder2 { get; set; }
        public string TemperatureRecorder3 { get; set; }
        public string TemporarySeal { get; set; }
        public string TruckId { get; set; }
        public string VersionNo { get; set; }
        public string Wharf { get; set; }
    }

    [XmlTypeAttribute(Namespace="http://schemas.nevatech.com/services/")]
    public class ZelnRfcValidateLoadoutNote {
        /// <summary>
        /// Each batch is written as an element named item inside ILoadoutBatchesT, not as one named
        /// after ZelnRfcBatchS; the error arrays of both responses use the same item form.
        /// </summary>
        [XmlArrayItemAttribute("item")]
        public ZelnRfcBatchS[] ILoadoutBatchesT { get; set; }
        public string ILoadoutNo { get; set; }
        public ZelnHdS ILoadoutHd { get; set; }
    }

    [XmlTypeAttribute(Namespace="http://schemas.nevatech.com/services/")]
    public class ZelnRfcProcessLoadoutNote {
        [XmlArrayItemAttribute("item")]
        public ZelnRfcBatchS[] ILoadoutBatchesT { get; set; }
        public string ILoadoutNo { get; set; }
        public ZelnHdS ILoadoutHd { get; set; }
    }

    [XmlTypeAttribute(Namespace="http://schemas.nevatech.com/services/")]
    public class ZelnRfcValidateLoadoutNoteResponse {
        [XmlArrayItemAttribute("item")]
        public string[] EErrorsT { get; set; }
    }

    [XmlTypeAttribute(Namespace="http://schemas.nevatech.com/services/")]
    public class ZelnRfcProcessLoadoutNoteResponse {
        [XmlArrayItemAttribute("item")]
        public string[] EErrorsT { get; set; }
    }

    /// <summary>
    /// With IsWrapped=false the SOAP body holds the member's element directly, named after the
    /// field, with no wrapper element around it.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class ValidateLoadoutNoteRequest {
        [MessageBodyMemberAttribute(Namespace="http://schemas.nevatech.com/services/")]
        public ZelnRfcValidateLoadoutNote ZelnRfcValidateLoadoutNote;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class ValidateLoadoutNoteResponse {
        [MessageBodyMemberAttribute(Namespace="http://schemas.nevatech.com/services/")]
        public ZelnRfcValidateLoadoutNoteResponse ZelnRfcValidateLoadoutNoteResponse;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class ProcessLoadoutNoteRequest {
        [MessageBodyMemberAttribute(Namespace="http://schemas.nevatech.com/services/")]
        public ZelnRfcProcessLoadoutNote ZelnRfcProcessLoadoutNote;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class ProcessLoadoutNoteResponse {
        [MessageBodyMemberAttribute(Namespace="http://schemas.nevatech.com/services/")]
        public ZelnRfcProcessLoadoutNoteResponse ZelnRfcProcessLoadoutNoteResponse;
    }

    public class RemediationServiceClient : ClientBase<RemediationService>, RemediationService {
        /// <summary>
        /// Binding and address both come from the caller, so this constructor reads nothing from a
        /// configuration file.
        /// </summary>
        public RemediationServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        ProcessLoadoutNoteResponse RemediationService.ProcessLoadoutNote(ProcessLoadoutNoteRequest request) {
            // Channel is the proxy that ClientBase creates for the contract; a SOAP fault returned
            // by the service is thrown here as a FaultException.
            return Channel.ProcessLoadoutNote(request);
        }

        ValidateLoadoutNoteResponse RemediationService.ValidateLoadoutNote(ValidateLoadoutNoteRequest request) {
            return Channel.ValidateLoadoutNote(request);
        }

        public ZelnRfcProcessLoadoutNoteResponse ProcessLoadoutNote(ZelnRfcProcessLoadoutNote ZelnRfcProcessLoadoutNote) {
            var request = new ProcessLoadoutNoteRequest { ZelnRfcProcessLoadoutNote = ZelnRfcProcessLoadoutNote };
            // The cast is needed because the message-contract overload is implemented explicitly
            // and is reachable only through the interface; the response wrapper is then unwrapped
            // to its body object.
            return ((RemediationService)this).ProcessLoadoutNote(request).ZelnRfcProcessLoadoutNoteResponse;
        }

        public ZelnRfcValidateLoadoutNoteResponse ValidateLoadoutNote(ZelnRfcValidateLoadoutNote ZelnRfcValidateLoadoutNote) {
            var request = new ValidateLoadoutNoteRequest { ZelnRfcValidateLoadoutNote = ZelnRfcValidateLoadoutNote };
            return ((RemediationService)this).ValidateLoadoutNote(request).ZelnRfcValidateLoadoutNoteResponse;
        }
    }
}
