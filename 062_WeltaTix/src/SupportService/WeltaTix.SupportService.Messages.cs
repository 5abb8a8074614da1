// The message classes of the support service's proxy (ISupport, SupportClient), as svcutil writes them for the
// contract's RPC/encoded operations (urn:SupportIntf-ISupport): each request carries the parameters SupportClient sets,
// each response the return value it reads.
namespace WeltaTix.SupportService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Upload", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string ACustomer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ARecipient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string AComment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public byte[] AZipContent;
        
        public UploadRequest() {
        }
        
        public UploadRequest(string ASystem, string ACustomer, string ARecipient, string AComment, byte[] AZipContent) {
            this.ASystem = ASystem;
            this.ACustomer = ACustomer;
            this.ARecipient = ARecipient;
            this.AComment = AComment;
            this.AZipContent = AZipContent;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadResponse", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int @return;
        
        public UploadResponse() {
        }
        
        public UploadResponse(int @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadStandaloneFile", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadStandaloneFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string ACustomer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ARecipient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string AComment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string AFileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public byte[] AContent;
        
        public UploadStandaloneFileRequest() {
        }
        
        public UploadStandaloneFileRequest(string ASystem, string ACustomer, string ARecipient, string AComment, string AFileName, byte[] AContent) {
            this.ASystem = ASystem;
            this.ACustomer = ACustomer;
            this.ARecipient = ARecipient;
            this.AComment = AComment;
            this.AFileName = AFileName;
            this.AContent = AContent;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadStandaloneFileResponse", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadStandaloneFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int @return;
        
        public UploadStandaloneFileResponse() {
        }
        
        public UploadStandaloneFileResponse(int @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Send", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class SendRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string ACustomer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ARecipient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string AContent;
        
        public SendRequest() {
        }
        
        public SendRequest(string ASystem, string ACustomer, string ARecipient, string AContent) {
            this.ASystem = ASystem;
            this.ACustomer = ACustomer;
            this.ARecipient = ARecipient;
            this.AContent = AContent;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendResponse", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class SendResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int @return;
        
        public SendResponse() {
        }
        
        public SendResponse(int @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadWithReceipt", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadWithReceiptRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string CustomerNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string SenderEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string SenderName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string ReceiverEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string ReceiverName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public string Subject;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=6)]
        public string Body;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=7)]
        public string ReceiptBody;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=8)]
        public byte[] ZipContent;
        
        public UploadWithReceiptRequest() {
        }
        
        public UploadWithReceiptRequest(string CustomerNumber, string SenderEmail, string SenderName, string ReceiverEmail, string ReceiverName, string Subject, string Body, string ReceiptBody, byte[] ZipContent) {
            this.CustomerNumber = CustomerNumber;
            this.SenderEmail = SenderEmail;
            this.SenderName = SenderName;
            this.ReceiverEmail = ReceiverEmail;
            this.ReceiverName = ReceiverName;
            this.Subject = Subject;
            this.Body = Body;
            this.ReceiptBody = ReceiptBody;
            this.ZipContent = ZipContent;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadWithReceiptResponse", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadWithReceiptResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int @return;
        
        public UploadWithReceiptResponse() {
        }
        
        public UploadWithReceiptResponse(int @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadWithReceiptAndTimestamp", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadWithReceiptAndTimestampRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string CustomerNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string SenderEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string SenderName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string ReceiverEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string ReceiverName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public string Subject;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=6)]
        public string Body;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=7)]
        public string ReceiptBody;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=8)]
        public byte[] ZipContent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=9)]
        public System.DateTime TimeStamp;
        
        public UploadWithReceiptAndTimestampRequest() {
        }
        
        public UploadWithReceiptAndTimestampRequest(string CustomerNumber, string SenderEmail, string SenderName, string ReceiverEmail, string ReceiverName, string Subject, string Body, string ReceiptBody, byte[] ZipContent, System.DateTime TimeStamp) {
            this.CustomerNumber = CustomerNumber;
            this.SenderEmail = SenderEmail;
            this.SenderName = SenderName;
            this.ReceiverEmail = ReceiverEmail;
            this.ReceiverName = ReceiverName;
            this.Subject = Subject;
            this.Body = Body;
            this.ReceiptBody = ReceiptBody;
            this.ZipContent = ZipContent;
            this.TimeStamp = TimeStamp;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadWithReceiptAndTimestampResponse", WrapperNamespace="urn:SupportIntf-ISupport", IsWrapped=true)]
    public class UploadWithReceiptAndTimestampResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int @return;
        
        public UploadWithReceiptAndTimestampResponse() {
        }
        
        public UploadWithReceiptAndTimestampResponse(int @return) {
            this.@return = @return;
        }
    }
}
