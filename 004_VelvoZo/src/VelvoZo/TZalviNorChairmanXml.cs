/*
 * Metaclass for the TZalviNorChairmanXml element. Its static constructor creates the shared
 * Instance. It supplies the fixed chairman tag and a factory that builds chairman elements under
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
public partial class TZalviNorChairmanXml : VelvoZo.TVelvoZoObject {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorChairmanXmlClass : TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for TZalviNorChairmanXml; the parent link points at the shared TVelvoZoObject
		/// metaclass instance.
		/// </summary>
		public TZalviNorChairmanXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorChairmanXml ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		static TZalviNorChairmanXmlClass() {
			Instance = new TZalviNorChairmanXml.TZalviNorChairmanXmlClass();
			// Instance is assigned before the element type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorChairmanXml ).TypeHandle );
		}
		/// <summary>
		/// The tag carries the ZalviNor prefix and does not change between calls.
		/// </summary>
		public override string TagName () {
			string Result = "ZalviNor:Chairman";
			return Result;
		}
		/// <summary>
		/// Builds a TZalviNorChairmanXml and returns it as object. When no owner is passed, AOwner
		/// is null.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new VelvoZo.TZalviNorChairmanXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorChairmanXml */

} /* namespace VelvoZo */
