/*
 * Metaclass for the TZalviNorBoardMemberXml element. Its static constructor creates the shared
 * Instance. It reports the fixed element tag for this type and builds new board-member elements
 * under an optional owner.
 */
namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;


[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TZalviNorBoardMemberXml : VelvoZo.TVelvoZoObject {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorBoardMemberXmlClass : TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for TZalviNorBoardMemberXml; the parent link points at the shared
		/// TVelvoZoObject metaclass instance.
		/// </summary>
		public TZalviNorBoardMemberXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorBoardMemberXml ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		static TZalviNorBoardMemberXmlClass() {
			Instance = new TZalviNorBoardMemberXml.TZalviNorBoardMemberXmlClass();
			// Instance exists before the element type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorBoardMemberXml ).TypeHandle );
		}
		/// <summary>
		/// Returns the same prefixed tag on every call, overriding the TagName of the base
		/// metaclass.
		/// </summary>
		public override string TagName () {
			string Result = "ZalviNor:BoardMember";
			return Result;
		}
		/// <summary>
		/// Returns a concrete TZalviNorBoardMemberXml typed as object. AOwner may be omitted and
		/// then defaults to null.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new VelvoZo.TZalviNorBoardMemberXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorBoardMemberXml */

} /* namespace VelvoZo */
