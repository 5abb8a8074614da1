namespace WeltaTix.ZalviNorService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ZalviNorService.IZalviNor")]
    public interface IZalviNor {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetCompanyDetailsByOrgNoRequest", ReplyAction="http://tempuri.org/IZalviNor/GetCompanyDetailsByOrgNoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetCompanyDetailsByOrgNoResponse GetCompanyDetailsByOrgNo(WeltaTix.ZalviNorService.GetCompanyDetailsByOrgNoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetCompanyDetailsByOrgNoRequest", ReplyAction="http://tempuri.org/IZalviNor/GetCompanyDetailsByOrgNoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetCompanyDetailsByOrgNoResponse1 GetCompanyDetailsByOrgNo1(WeltaTix.ZalviNorService.GetCompanyDetailsByOrgNoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetCompanyDetailsByObjectNoRequest", ReplyAction="http://tempuri.org/IZalviNor/GetCompanyDetailsByObjectNoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetCompanyDetailsByObjectNoResponse GetCompanyDetailsByObjectNo(WeltaTix.ZalviNorService.GetCompanyDetailsByObjectNoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetCompanyDetailsByObjectNoRequest", ReplyAction="http://tempuri.org/IZalviNor/GetCompanyDetailsByObjectNoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetCompanyDetailsByObjectNoResponse1 GetCompanyDetailsByObjectNo1(WeltaTix.ZalviNorService.GetCompanyDetailsByObjectNoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetPersonDetailsBySsnRequest", ReplyAction="http://tempuri.org/IZalviNor/GetPersonDetailsBySsnResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetPersonDetailsBySsnResponse GetPersonDetailsBySsn(WeltaTix.ZalviNorService.GetPersonDetailsBySsnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetPersonDetailsByObjectNoRequest", ReplyAction="http://tempuri.org/IZalviNor/GetPersonDetailsByObjectNoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetPersonDetailsByObjectNoResponse GetPersonDetailsByObjectNo(WeltaTix.ZalviNorService.GetPersonDetailsByObjectNoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/QueryCompanyRequest", ReplyAction="http://tempuri.org/IZalviNor/QueryCompanyResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.QueryCompanyResponse QueryCompany(WeltaTix.ZalviNorService.QueryCompanyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/QueryPersonRequest", ReplyAction="http://tempuri.org/IZalviNor/QueryPersonResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.QueryPersonResponse QueryPerson(WeltaTix.ZalviNorService.QueryPersonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/QueryPersonRequest", ReplyAction="http://tempuri.org/IZalviNor/QueryPersonResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.QueryPersonResponse1 QueryPerson1(WeltaTix.ZalviNorService.QueryPersonRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/UploadTrackingRequest", ReplyAction="http://tempuri.org/IZalviNor/UploadTrackingResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.UploadTrackingResponse UploadTracking(WeltaTix.ZalviNorService.UploadTrackingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetStartPageInformationRequest", ReplyAction="http://tempuri.org/IZalviNor/GetStartPageInformationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetStartPageInformationResponse GetStartPageInformation(WeltaTix.ZalviNorService.GetStartPageInformationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetStartPageInformationRequest", ReplyAction="http://tempuri.org/IZalviNor/GetStartPageInformationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetStartPageInformationResponse1 GetStartPageInformation1(WeltaTix.ZalviNorService.GetStartPageInformationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetStartPageCalendarRequest", ReplyAction="http://tempuri.org/IZalviNor/GetStartPageCalendarResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetStartPageCalendarResponse GetStartPageCalendar(WeltaTix.ZalviNorService.GetStartPageCalendarRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IZalviNor/GetStartPageCalendarRequest", ReplyAction="http://tempuri.org/IZalviNor/GetStartPageCalendarResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        WeltaTix.ZalviNorService.GetStartPageCalendarResponse1 GetStartPageCalendar1(WeltaTix.ZalviNorService.GetStartPageCalendarRequest1 request);
    }
}
