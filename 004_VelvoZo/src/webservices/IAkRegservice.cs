/*
 * Metaclass for IAkRegservice, a SoapHttpClientProtocol client declared on the IAkRegbinding
 * binding. Its static constructor creates the shared Instance and forces the client type's static
 * constructor to run. Its parameterless virtual factory returns a new client.
 */
namespace webservices {
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;


[global::System.Diagnostics.DebuggerStepThrough]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[Borland.Delphi.TUnitNameAttribute("webservices.IAkRegservice")]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Web.Services.WebServiceBindingAttribute(Name="IAkRegbinding", Namespace="http://tempuri.org/")]
public partial class IAkRegservice : global::System.Web.Services.Protocols.SoapHttpClientProtocol {

	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class IAkRegserviceClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public IAkRegserviceClass() {
			FInstanceTypeHandle = typeof ( IAkRegservice ).TypeHandle;
		}
		static IAkRegserviceClass() {
			Instance = new webservices.IAkRegservice.IAkRegserviceClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( webservices.IAkRegservice ).TypeHandle );
		}
		/// <summary>
		/// Each call builds a separate client object. Any endpoint or protocol settings come from
		/// the IAkRegservice constructor.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307/* Create */ () {
			object Result = new IAkRegservice();
			return Result;
		}
	}
} /* IAkRegservice */

} /* namespace webservices */
