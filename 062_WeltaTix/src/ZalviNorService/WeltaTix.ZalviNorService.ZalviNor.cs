namespace WeltaTix.ZalviNorService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyDetailsByOrgNo", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class GetCompanyDetailsByOrgNoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string AOrgNo;
        
        public GetCompanyDetailsByOrgNoRequest() {
        }
        
        public GetCompanyDetailsByOrgNoRequest(string ASystemId, string AModuleId, string ACustomerNo, string AOrgNo) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.AOrgNo = AOrgNo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyDetailsByOrgNo", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class GetCompanyDetailsByOrgNoRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string AOrgNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public TZalviNorCompanyDetail[] ADetails;
        
        public GetCompanyDetailsByOrgNoRequest1() {
        }
        
        public GetCompanyDetailsByOrgNoRequest1(string ASystemId, string AModuleId, string ACustomerNo, string AOrgNo, TZalviNorCompanyDetail[] ADetails) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.AOrgNo = AOrgNo;
            this.ADetails = ADetails;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyDetailsByObjectNo", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class GetCompanyDetailsByObjectNoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public int AObjectNo;
        
        public GetCompanyDetailsByObjectNoRequest() {
        }
        
        public GetCompanyDetailsByObjectNoRequest(string ASystemId, string AModuleId, string ACustomerNo, int AObjectNo) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.AObjectNo = AObjectNo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompanyDetailsByObjectNo", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class GetCompanyDetailsByObjectNoRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public int AObjectNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public TZalviNorCompanyDetail[] ADetails;
        
        public GetCompanyDetailsByObjectNoRequest1() {
        }
        
        public GetCompanyDetailsByObjectNoRequest1(string ASystemId, string AModuleId, string ACustomerNo, int AObjectNo, TZalviNorCompanyDetail[] ADetails) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.AObjectNo = AObjectNo;
            this.ADetails = ADetails;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPersonDetailsBySsn", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class GetPersonDetailsBySsnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string ASsn;
        
        public GetPersonDetailsBySsnRequest() {
        }
        
        public GetPersonDetailsBySsnRequest(string ASystemId, string AModuleId, string ACustomerNo, string ASsn) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.ASsn = ASsn;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPersonDetailsByObjectNo", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class GetPersonDetailsByObjectNoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public int AObjectNo;
        
        public GetPersonDetailsByObjectNoRequest() {
        }
        
        public GetPersonDetailsByObjectNoRequest(string ASystemId, string AModuleId, string ACustomerNo, int AObjectNo) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.AObjectNo = AObjectNo;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryCompany", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class QueryCompanyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string AName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string AAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public string AZipCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=6)]
        public string ACity;
        
        public QueryCompanyRequest() {
        }
        
        public QueryCompanyRequest(string ASystemId, string AModuleId, string ACustomerNo, string AName, string AAddress, string AZipCode, string ACity) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.AName = AName;
            this.AAddress = AAddress;
            this.AZipCode = AZipCode;
            this.ACity = ACity;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryPerson", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class QueryPersonRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string ALastName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string AFirstName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public string AAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=6)]
        public string AZipCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=7)]
        public string ACity;
        
        public QueryPersonRequest() {
        }
        
        public QueryPersonRequest(string ASystemId, string AModuleId, string ACustomerNo, string ALastName, string AFirstName, string AAddress, string AZipCode, string ACity) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.ALastName = ALastName;
            this.AFirstName = AFirstName;
            this.AAddress = AAddress;
            this.AZipCode = AZipCode;
            this.ACity = ACity;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="QueryPerson", WrapperNamespace="urn:ZalviNorIntf-IZalviNor", IsWrapped=true)]
    public class QueryPersonRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string ASystemId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string AModuleId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string ACustomerNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string ALastName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string AFirstName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public string AAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=6)]
        public string AZipCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=7)]
        public string ACity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=8)]
        [System.Xml.Serialization.SoapElementAttribute(DataType="date")]
        public System.DateTime ADateOfBirth;
        
        public QueryPersonRequest1() {
        }
        
        public QueryPersonRequest1(string ASystemId, string AModuleId, string ACustomerNo, string ALastName, string AFirstName, string AAddress, string AZipCode, string ACity, System.DateTime ADateOfBirth) {
            this.ASystemId = ASystemId;
            this.AModuleId = AModuleId;
            this.ACustomerNo = ACustomerNo;
            this.ALastName = ALastName;
            this.AFirstName = AFirstName;
            this.AAddress = AAddress;
            this.AZipCode = AZipCode;
            this.ACity = ACity;
            this.ADateOfBirth = ADateOfBirth;
        }
    }
}
