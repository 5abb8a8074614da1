/*
 * Metaclass for the TZalviNorKeyPersonXml element. Its static constructor creates the shared
 * Instance. It supplies the key-person element tag and a factory for new key-person elements under
 * an optional owner.
 */
namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;


[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TZalviNorKeyPersonXml : VelvoZo.TVelvoZoObject {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorKeyPersonXmlClass : TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for TZalviNorKeyPersonXml; the parent link points at the shared TVelvoZoObject
		/// metaclass instance.
		/// </summary>
		public TZalviNorKeyPersonXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorKeyPersonXml ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		static TZalviNorKeyPersonXmlClass() {
			Instance = new TZalviNorKeyPersonXml.TZalviNorKeyPersonXmlClass();
			// Instance is assigned before the element type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorKeyPersonXml ).TypeHandle );
		}
		/// <summary>
		/// The tag is a fixed, prefixed string and is the same on every call.
		/// </summary>
		public override string TagName () {
			string Result = "ZalviNor:KeyPerson";
			return Result;
		}
		/// <summary>
		/// Returns a new TZalviNorKeyPersonXml as object. With no owner given, AOwner is null.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new VelvoZo.TZalviNorKeyPersonXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorKeyPersonXml */

} /* namespace VelvoZo */
