#pragma warning disable 1591

namespace EvviFen.FXDISP {
    using System.Runtime.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocTypes", Namespace="http://schemas.datacontract.org/2004/07/WelsaRix.Dispatcher")]
    public enum DocTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NORMAL = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ATTACHMENT = 1,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBDocument", Namespace="http://schemas.datacontract.org/2004/07/WelsaRix.Dispatcher")]
    [System.SerializableAttribute()]
    public partial class OBDocument : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttachSourcePath { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvviFen.FXDISP.DocTypes DocType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] FileBytes { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMerge { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBNotify", Namespace="http://schemas.datacontract.org/2004/07/WelsaRix.Dispatcher")]
    [System.SerializableAttribute()]
    public partial class OBNotify : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBRecipient", Namespace="http://schemas.datacontract.org/2004/07/WelsaRix.Dispatcher")]
    [System.SerializableAttribute()]
    public partial class OBRecipient : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CanonicalAddr { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContactTypeID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayAddr { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvviFen.FXDISP.OBNotify[] NotifyList { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrackRec", Namespace="http://schemas.datacontract.org/2004/07/WelsaRix.Dispatcher")]
    [System.SerializableAttribute()]
    public partial class TrackRec : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayLabel { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackValue { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FXDISP.IwfDispatcher")]
    public interface IwfDispatcher {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IwfDispatcher/Send", ReplyAction="http://tempuri.org/IwfDispatcher/SendResponse")]
        string Send(string uid, string senderName, string senderCompany, string subject, string note, string billingCode, int priority, string schedule, bool hold, bool notifySuccess, bool notifyFail, bool emailPreview, bool cp, EvviFen.FXDISP.OBDocument[] documents, EvviFen.FXDISP.OBRecipient[] recipients, EvviFen.FXDISP.TrackRec[] tracking);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class wfDispatcherClient : System.ServiceModel.ClientBase<EvviFen.FXDISP.IwfDispatcher>, EvviFen.FXDISP.IwfDispatcher {
        
        public wfDispatcherClient() {
        }
        
        public string Send(string uid, string senderName, string senderCompany, string subject, string note, string billingCode, int priority, string schedule, bool hold, bool notifySuccess, bool notifyFail, bool emailPreview, bool cp, EvviFen.FXDISP.OBDocument[] documents, EvviFen.FXDISP.OBRecipient[] recipients, EvviFen.FXDISP.TrackRec[] tracking) {
            return base.Channel.Send(uid, senderName, senderCompany, subject, note, billingCode, priority, schedule, hold, notifySuccess, notifyFail, emailPreview, cp, documents, recipients, tracking);
        }
    }
}

#pragma warning restore 1591
