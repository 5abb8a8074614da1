/*
 * Metaclass for TZalviNorSubsidiaryCompanyXml, built on the owner-company metaclass rather than on
 * TVelvoZoObject's. It replaces both the tag and the factory, so through this class it reports and
 * builds subsidiary elements instead of owner-company ones.
 */
namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;


[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TZalviNorSubsidiaryCompanyXml : VelvoZo.TZalviNorOwnerCompanyXml {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorSubsidiaryCompanyXmlClass : TZalviNorOwnerCompanyXml.TZalviNorOwnerCompanyXmlClass {
		public TZalviNorSubsidiaryCompanyXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorSubsidiaryCompanyXml ).TypeHandle;
			// The parent link names the owner-company metaclass Instance, matching the C# base
			// class above.
			FClassParent = TZalviNorOwnerCompanyXml.TZalviNorOwnerCompanyXmlClass.Instance;
		}
		static TZalviNorSubsidiaryCompanyXmlClass() {
			Instance = new TZalviNorSubsidiaryCompanyXml.TZalviNorSubsidiaryCompanyXmlClass();
			// Instance is set before the element type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorSubsidiaryCompanyXml ).TypeHandle );
		}
		public override string TagName () {
			string Result = "ZalviNor:SubsidiaryCompany";
			return Result;
		}
		/// <summary>
		/// Returns a TZalviNorSubsidiaryCompanyXml as object. AOwner defaults to null when omitted.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new VelvoZo.TZalviNorSubsidiaryCompanyXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorSubsidiaryCompanyXml */

} /* namespace VelvoZo */
