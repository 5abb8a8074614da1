/*
 * Metaclass for GetCompanyDetailsByOrgNoCompletedEventArgs, an AsyncCompletedEventArgs subclass in
 * the webservices.IAkRegservice unit. Its static constructor creates the shared Instance and then
 * forces the event-args type's static constructor to run. Its factory is internal, so only code in
 * this assembly can build these arguments through it.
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


[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[Borland.Delphi.TUnitNameAttribute("webservices.IAkRegservice")]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[global::System.Diagnostics.DebuggerStepThrough]
public partial class GetCompanyDetailsByOrgNoCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {

	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class GetCompanyDetailsByOrgNoCompletedEventArgsClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public GetCompanyDetailsByOrgNoCompletedEventArgsClass() {
			FInstanceTypeHandle = typeof ( GetCompanyDetailsByOrgNoCompletedEventArgs ).TypeHandle;
		}
		static GetCompanyDetailsByOrgNoCompletedEventArgsClass() {
			Instance = new webservices.GetCompanyDetailsByOrgNoCompletedEventArgs.GetCompanyDetailsByOrgNoCompletedEventArgsClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( webservices.GetCompanyDetailsByOrgNoCompletedEventArgs ).TypeHandle );
		}
		/// <summary>
		/// The results array, exception, cancelled flag and userState go to the constructor
		/// unchanged. The new arguments come back typed as object for the caller to cast.
		/// </summary>
		internal virtual object __n44d8890f883820620ec58307/* Create */ (object[] results, System.Exception exception, bool cancelled, object userState) {
			object Result = new GetCompanyDetailsByOrgNoCompletedEventArgs(results, exception, cancelled, userState);
			return Result;
		}
	}
} /* GetCompanyDetailsByOrgNoCompletedEventArgs */

} /* namespace webservices */
