/*
 * Metaclass for the TZalviNorOwnerCompanyXml element, chained under the TVelvoZoObject metaclass.
 * Its static constructor creates the shared Instance. It reports the owner-company tag and builds
 * owner-company elements under an optional owner.
 */
namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;


[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TZalviNorOwnerCompanyXml : VelvoZo.TVelvoZoObject {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorOwnerCompanyXmlClass : TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for TZalviNorOwnerCompanyXml; TZalviNorSubsidiaryCompanyXml derives from this
		/// class, not from TVelvoZoObject directly.
		/// </summary>
		public TZalviNorOwnerCompanyXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorOwnerCompanyXml ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		static TZalviNorOwnerCompanyXmlClass() {
			Instance = new TZalviNorOwnerCompanyXml.TZalviNorOwnerCompanyXmlClass();
			// Instance is set before the element type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorOwnerCompanyXml ).TypeHandle );
		}
		/// <summary>
		/// The subsidiary metaclass overrides this again, so only plain owner-company elements
		/// report this tag.
		/// </summary>
		public override string TagName () {
			string Result = "ZalviNor:OwnerCompany";
			return Result;
		}
		/// <summary>
		/// Returns a new TZalviNorOwnerCompanyXml typed as object. AOwner defaults to null.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new VelvoZo.TZalviNorOwnerCompanyXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorOwnerCompanyXml */

} /* namespace VelvoZo */
