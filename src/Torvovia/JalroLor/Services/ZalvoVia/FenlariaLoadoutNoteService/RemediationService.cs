using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System;
using System.ServiceModel;
namespace Torvovia.JalroLor.Services.ZalvoVia.FenlariaLoadoutNoteService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://schemas.nevatech.com/services/", ConfigurationName="FenlariaLoadoutNoteService.RemediationService")]
    public interface RemediationService {
        
        [OperationContractAttribute(Action="ProcessLoadoutNote", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        ProcessLoadoutNoteResponse ProcessLoadoutNote(ProcessLoadoutNoteRequest request);
        
        [OperationContractAttribute(Action="ValidateLoadoutNote", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        ValidateLoadoutNoteResponse ValidateLoadoutNote(ValidateLoadoutNoteRequest request);
        
    }
}
