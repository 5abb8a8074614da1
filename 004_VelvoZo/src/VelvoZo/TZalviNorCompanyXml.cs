/*
 * Metaclass for the TZalviNorCompanyXml element. Its static constructor creates one shared
 * Instance. It reports the company element tag and builds new company elements under an optional
 * owner.
 */
namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;


[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TZalviNorCompanyXml : VelvoZo.TVelvoZoObject {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TZalviNorCompanyXmlClass : TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for TZalviNorCompanyXml, chained under the TVelvoZoObject metaclass so class
		/// lookups walk up to the base.
		/// </summary>
		public TZalviNorCompanyXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorCompanyXml ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		static TZalviNorCompanyXmlClass() {
			Instance = new TZalviNorCompanyXml.TZalviNorCompanyXmlClass();
			// The singleton is set first, and then the element type's static constructor is forced
			// to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorCompanyXml ).TypeHandle );
		}
		/// <summary>
		/// Overrides the base TagName with a fixed tag carrying the ZalviNor prefix.
		/// </summary>
		public override string TagName () {
			string Result = "ZalviNor:Company";
			return Result;
		}
		/// <summary>
		/// Returns a new TZalviNorCompanyXml typed as object. AOwner defaults to null when omitted.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new VelvoZo.TZalviNorCompanyXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorCompanyXml */

} /* namespace VelvoZo */
