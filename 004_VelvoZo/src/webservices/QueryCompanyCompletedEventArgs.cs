/*
 * Metaclass for QueryCompanyCompletedEventArgs, an AsyncCompletedEventArgs subclass in the
 * webservices.IAkRegservice unit. Its static constructor creates the shared Instance before the
 * event-args type's own static constructor is forced to run. Its internal factory limits
 * construction through this metaclass to code in the same assembly.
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


[Borland.Delphi.TUnitNameAttribute("webservices.IAkRegservice")]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[global::System.Diagnostics.DebuggerStepThrough]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class QueryCompanyCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {

	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class QueryCompanyCompletedEventArgsClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public QueryCompanyCompletedEventArgsClass() {
			FInstanceTypeHandle = typeof ( QueryCompanyCompletedEventArgs ).TypeHandle;
		}
		static QueryCompanyCompletedEventArgsClass() {
			Instance = new webservices.QueryCompanyCompletedEventArgs.QueryCompanyCompletedEventArgsClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( webservices.QueryCompanyCompletedEventArgs ).TypeHandle );
		}
		/// <summary>
		/// results, exception, cancelled and userState are passed through to the constructor as
		/// given, and the new arguments come back typed as object.
		/// </summary>
		internal virtual object __n44d8890f883820620ec58307/* Create */ (object[] results, System.Exception exception, bool cancelled, object userState) {
			object Result = new QueryCompanyCompletedEventArgs(results, exception, cancelled, userState);
			return Result;
		}
	}
} /* QueryCompanyCompletedEventArgs */

} /* namespace webservices */
