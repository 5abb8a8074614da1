namespace webservices
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [TUnitName("webservices.IAkRegservice")]
    [GeneratedCode("wsdl", "2.0.50727.42"), DebuggerStepThrough, DesignerCategory("code")]
    public partial class GetCompanyDetailsByOrgNoCompletedEventArgs : AsyncCompletedEventArgs
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class GetCompanyDetailsByOrgNoCompletedEventArgsClass : __na21253d601aa31a4612b438b
        {
            public GetCompanyDetailsByOrgNoCompletedEventArgsClass()
            {
                this.FInstanceTypeHandle = typeof(GetCompanyDetailsByOrgNoCompletedEventArgs).TypeHandle;
            }

            static GetCompanyDetailsByOrgNoCompletedEventArgsClass()
            {
                ClassesInstance = new GetCompanyDetailsByOrgNoCompletedEventArgsClass();
                RuntimeHelpers.RunClassConstructor(typeof(GetCompanyDetailsByOrgNoCompletedEventArgs).TypeHandle);
            }

            internal virtual object __n44d8890f883820620ec58307(object[] results, Exception exception, bool cancelled, object userState)
            {
                object obj2 = new GetCompanyDetailsByOrgNoCompletedEventArgs(results, exception, cancelled, userState);
                return obj2;
            }
        }
    }

    [DebuggerStepThrough, GeneratedCode("wsdl", "2.0.50727.42"), DesignerCategory("code"), TUnitName("webservices.IAkRegservice")]
    public partial class QueryCompanyCompletedEventArgs : AsyncCompletedEventArgs
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class QueryCompanyCompletedEventArgsClass : __na21253d601aa31a4612b438b
        {
            public QueryCompanyCompletedEventArgsClass()
            {
                this.FInstanceTypeHandle = typeof(QueryCompanyCompletedEventArgs).TypeHandle;
            }

            static QueryCompanyCompletedEventArgsClass()
            {
                ClassesInstance = new QueryCompanyCompletedEventArgsClass();
                RuntimeHelpers.RunClassConstructor(typeof(QueryCompanyCompletedEventArgs).TypeHandle);
            }

            internal virtual object __n44d8890f883820620ec58307(object[] results, Exception exception, bool cancelled, object userState)
            {
                object obj2 = new QueryCompanyCompletedEventArgs(results, exception, cancelled, userState);
                return obj2;
            }
        }
    }

    [TUnitName("webservices.IAkRegservice"), WebServiceBinding(Name="IAkRegbinding", Namespace="http://tempuri.org/"), DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("wsdl", "2.0.50727.42")]
    public partial class IAkRegservice : SoapHttpClientProtocol
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class IAkRegserviceClass : __na21253d601aa31a4612b438b
        {
            public IAkRegserviceClass()
            {
                this.FInstanceTypeHandle = typeof(IAkRegservice).TypeHandle;
            }

            static IAkRegserviceClass()
            {
                ClassesInstance = new IAkRegserviceClass();
                RuntimeHelpers.RunClassConstructor(typeof(IAkRegservice).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object obj2 = new IAkRegservice();
                return obj2;
            }
        }
    }
}
