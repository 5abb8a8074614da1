#pragma warning disable 1591

namespace WeltaTix.SupportService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SupportService.ISupport")]
    public interface ISupport {
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#Upload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.SupportService.UploadResponse Upload(WeltaTix.SupportService.UploadRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#Upload", ReplyAction="*")]
        System.Threading.Tasks.Task<WeltaTix.SupportService.UploadResponse> UploadAsync(WeltaTix.SupportService.UploadRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#UploadStandaloneFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.SupportService.UploadStandaloneFileResponse UploadStandaloneFile(WeltaTix.SupportService.UploadStandaloneFileRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#UploadStandaloneFile", ReplyAction="*")]
        System.Threading.Tasks.Task<WeltaTix.SupportService.UploadStandaloneFileResponse> UploadStandaloneFileAsync(WeltaTix.SupportService.UploadStandaloneFileRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#Send", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.SupportService.SendResponse Send(WeltaTix.SupportService.SendRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#Send", ReplyAction="*")]
        System.Threading.Tasks.Task<WeltaTix.SupportService.SendResponse> SendAsync(WeltaTix.SupportService.SendRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#UploadWithReceipt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.SupportService.UploadWithReceiptResponse UploadWithReceipt(WeltaTix.SupportService.UploadWithReceiptRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#UploadWithReceipt", ReplyAction="*")]
        System.Threading.Tasks.Task<WeltaTix.SupportService.UploadWithReceiptResponse> UploadWithReceiptAsync(WeltaTix.SupportService.UploadWithReceiptRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#UploadWithReceiptAndTimestamp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.SupportService.UploadWithReceiptAndTimestampResponse UploadWithReceiptAndTimestamp(WeltaTix.SupportService.UploadWithReceiptAndTimestampRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="urn:SupportIntf-ISupport#UploadWithReceiptAndTimestamp", ReplyAction="*")]
        System.Threading.Tasks.Task<WeltaTix.SupportService.UploadWithReceiptAndTimestampResponse> UploadWithReceiptAndTimestampAsync(WeltaTix.SupportService.UploadWithReceiptAndTimestampRequest request);
    }
}

#pragma warning restore 1591
