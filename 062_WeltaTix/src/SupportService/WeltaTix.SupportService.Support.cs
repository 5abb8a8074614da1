namespace WeltaTix.SupportService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SupportClient : System.ServiceModel.ClientBase<ISupport>, ISupport {
        
        public SupportClient() {
        }
        
        public SupportClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SupportClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SupportClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SupportClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadResponse ISupport.Upload(UploadRequest request) {
            return base.Channel.Upload(request);
        }
        
        public int Upload(
                    string ASystem, 
                    string ACustomer, 
                    string ARecipient, 
                    string AComment, 
                    byte[] AZipContent) {
            UploadRequest inValue = new UploadRequest();
            inValue.ASystem = ASystem;
            inValue.ACustomer = ACustomer;
            inValue.ARecipient = ARecipient;
            inValue.AComment = AComment;
            inValue.AZipContent = AZipContent;
            UploadResponse retVal = ((ISupport)(this)).Upload(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadResponse> ISupport.UploadAsync(UploadRequest request) {
            return base.Channel.UploadAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadResponse> UploadAsync(
                    string ASystem, 
                    string ACustomer, 
                    string ARecipient, 
                    string AComment, 
                    byte[] AZipContent) {
            UploadRequest inValue = new UploadRequest();
            inValue.ASystem = ASystem;
            inValue.ACustomer = ACustomer;
            inValue.ARecipient = ARecipient;
            inValue.AComment = AComment;
            inValue.AZipContent = AZipContent;
            return ((ISupport)(this)).UploadAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadStandaloneFileResponse ISupport.UploadStandaloneFile(UploadStandaloneFileRequest request) {
            return base.Channel.UploadStandaloneFile(request);
        }
        
        public int UploadStandaloneFile(
                    string ASystem, 
                    string ACustomer, 
                    string ARecipient, 
                    string AComment, 
                    string AFileName, 
                    byte[] AContent) {
            UploadStandaloneFileRequest inValue = new UploadStandaloneFileRequest();
            inValue.ASystem = ASystem;
            inValue.ACustomer = ACustomer;
            inValue.ARecipient = ARecipient;
            inValue.AComment = AComment;
            inValue.AFileName = AFileName;
            inValue.AContent = AContent;
            UploadStandaloneFileResponse retVal = ((ISupport)(this)).UploadStandaloneFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadStandaloneFileResponse> ISupport.UploadStandaloneFileAsync(UploadStandaloneFileRequest request) {
            return base.Channel.UploadStandaloneFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadStandaloneFileResponse> UploadStandaloneFileAsync(
                    string ASystem, 
                    string ACustomer, 
                    string ARecipient, 
                    string AComment, 
                    string AFileName, 
                    byte[] AContent) {
            UploadStandaloneFileRequest inValue = new UploadStandaloneFileRequest();
            inValue.ASystem = ASystem;
            inValue.ACustomer = ACustomer;
            inValue.ARecipient = ARecipient;
            inValue.AComment = AComment;
            inValue.AFileName = AFileName;
            inValue.AContent = AContent;
            return ((ISupport)(this)).UploadStandaloneFileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendResponse ISupport.Send(SendRequest request) {
            return base.Channel.Send(request);
        }
        
        public int Send(
                    string ASystem, 
                    string ACustomer, 
                    string ARecipient, 
                    string AContent) {
            SendRequest inValue = new SendRequest();
            inValue.ASystem = ASystem;
            inValue.ACustomer = ACustomer;
            inValue.ARecipient = ARecipient;
            inValue.AContent = AContent;
            SendResponse retVal = ((ISupport)(this)).Send(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendResponse> ISupport.SendAsync(SendRequest request) {
            return base.Channel.SendAsync(request);
        }
        
        public System.Threading.Tasks.Task<SendResponse> SendAsync(
                    string ASystem, 
                    string ACustomer, 
                    string ARecipient, 
                    string AContent) {
            SendRequest inValue = new SendRequest();
            inValue.ASystem = ASystem;
            inValue.ACustomer = ACustomer;
            inValue.ARecipient = ARecipient;
            inValue.AContent = AContent;
            return ((ISupport)(this)).SendAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadWithReceiptResponse ISupport.UploadWithReceipt(UploadWithReceiptRequest request) {
            return base.Channel.UploadWithReceipt(request);
        }
        
        public int UploadWithReceipt(
                    string CustomerNumber, 
                    string SenderEmail, 
                    string SenderName, 
                    string ReceiverEmail, 
                    string ReceiverName, 
                    string Subject, 
                    string Body, 
                    string ReceiptBody, 
                    byte[] ZipContent) {
            UploadWithReceiptRequest inValue = new UploadWithReceiptRequest();
            inValue.CustomerNumber = CustomerNumber;
            inValue.SenderEmail = SenderEmail;
            inValue.SenderName = SenderName;
            inValue.ReceiverEmail = ReceiverEmail;
            inValue.ReceiverName = ReceiverName;
            inValue.Subject = Subject;
            inValue.Body = Body;
            inValue.ReceiptBody = ReceiptBody;
            inValue.ZipContent = ZipContent;
            UploadWithReceiptResponse retVal = ((ISupport)(this)).UploadWithReceipt(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadWithReceiptResponse> ISupport.UploadWithReceiptAsync(UploadWithReceiptRequest request) {
            return base.Channel.UploadWithReceiptAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadWithReceiptResponse> UploadWithReceiptAsync(
                    string CustomerNumber, 
                    string SenderEmail, 
                    string SenderName, 
                    string ReceiverEmail, 
                    string ReceiverName, 
                    string Subject, 
                    string Body, 
                    string ReceiptBody, 
                    byte[] ZipContent) {
            UploadWithReceiptRequest inValue = new UploadWithReceiptRequest();
            inValue.CustomerNumber = CustomerNumber;
            inValue.SenderEmail = SenderEmail;
            inValue.SenderName = SenderName;
            inValue.ReceiverEmail = ReceiverEmail;
            inValue.ReceiverName = ReceiverName;
            inValue.Subject = Subject;
            inValue.Body = Body;
            inValue.ReceiptBody = ReceiptBody;
            inValue.ZipContent = ZipContent;
            return ((ISupport)(this)).UploadWithReceiptAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadWithReceiptAndTimestampResponse ISupport.UploadWithReceiptAndTimestamp(UploadWithReceiptAndTimestampRequest request) {
            return base.Channel.UploadWithReceiptAndTimestamp(request);
        }
        
        public int UploadWithReceiptAndTimestamp(
                    string CustomerNumber, 
                    string SenderEmail, 
                    string SenderName, 
                    string ReceiverEmail, 
                    string ReceiverName, 
                    string Subject, 
                    string Body, 
                    string ReceiptBody, 
                    byte[] ZipContent, 
                    System.DateTime TimeStamp) {
            UploadWithReceiptAndTimestampRequest inValue = new UploadWithReceiptAndTimestampRequest();
            inValue.CustomerNumber = CustomerNumber;
            inValue.SenderEmail = SenderEmail;
            inValue.SenderName = SenderName;
            inValue.ReceiverEmail = ReceiverEmail;
            inValue.ReceiverName = ReceiverName;
            inValue.Subject = Subject;
            inValue.Body = Body;
            inValue.ReceiptBody = ReceiptBody;
            inValue.ZipContent = ZipContent;
            inValue.TimeStamp = TimeStamp;
            UploadWithReceiptAndTimestampResponse retVal = ((ISupport)(this)).UploadWithReceiptAndTimestamp(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadWithReceiptAndTimestampResponse> ISupport.UploadWithReceiptAndTimestampAsync(UploadWithReceiptAndTimestampRequest request) {
            return base.Channel.UploadWithReceiptAndTimestampAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadWithReceiptAndTimestampResponse> UploadWithReceiptAndTimestampAsync(
                    string CustomerNumber, 
                    string SenderEmail, 
                    string SenderName, 
                    string ReceiverEmail, 
                    string ReceiverName, 
                    string Subject, 
                    string Body, 
                    string ReceiptBody, 
                    byte[] ZipContent, 
                    System.DateTime TimeStamp) {
            UploadWithReceiptAndTimestampRequest inValue = new UploadWithReceiptAndTimestampRequest();
            inValue.CustomerNumber = CustomerNumber;
            inValue.SenderEmail = SenderEmail;
            inValue.SenderName = SenderName;
            inValue.ReceiverEmail = ReceiverEmail;
            inValue.ReceiverName = ReceiverName;
            inValue.Subject = Subject;
            inValue.Body = Body;
            inValue.ReceiptBody = ReceiptBody;
            inValue.ZipContent = ZipContent;
            inValue.TimeStamp = TimeStamp;
            return ((ISupport)(this)).UploadWithReceiptAndTimestampAsync(inValue);
        }
    }
}
