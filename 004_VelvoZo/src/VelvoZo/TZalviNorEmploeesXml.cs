/*
 * Metaclass for the TZalviNorEmploeesXml element. Its static constructor creates the shared
 * Instance. It reports the element's fixed tag and builds new elements of this type under an
 * optional owner.
 */
namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;


[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TZalviNorEmploeesXml : VelvoZo.TVelvoZoObject {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorEmploeesXmlClass : TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for TZalviNorEmploeesXml; the parent link points at the shared TVelvoZoObject
		/// metaclass instance.
		/// </summary>
		public TZalviNorEmploeesXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorEmploeesXml ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		static TZalviNorEmploeesXmlClass() {
			Instance = new TZalviNorEmploeesXml.TZalviNorEmploeesXmlClass();
			// Instance is in place before the element type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorEmploeesXml ).TypeHandle );
		}
		/// <summary>
		/// Returns this element's fixed tag with the ZalviNor prefix, overriding the base
		/// metaclass.
		/// </summary>
		public override string TagName () {
			string Result = "ZalviNor:Emploees";
			return Result;
		}
		/// <summary>
		/// Builds a TZalviNorEmploeesXml and returns it as object. Omitting AOwner passes null.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new VelvoZo.TZalviNorEmploeesXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorEmploeesXml */

} /* namespace VelvoZo */
