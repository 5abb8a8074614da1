namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;

[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TZalviNorPersonXml : VelvoZo.TVelvoZoObject {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TZalviNorPersonXmlClass : VelvoZo.TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for TZalviNorPersonXml; it records the instance type and links to the
		/// TVelvoZoObject metaclass as its parent.
		/// </summary>
		public TZalviNorPersonXmlClass() {
			FInstanceTypeHandle = typeof ( TZalviNorPersonXml ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		/// <summary>
		/// The static constructor publishes the singleton metaclass, then forces the instance
		/// type's static constructor to run so both are ready together.
		/// </summary>
		static TZalviNorPersonXmlClass() {
			Instance = new VelvoZo.TZalviNorPersonXml.TZalviNorPersonXmlClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TZalviNorPersonXml ).TypeHandle );
		}
		/// <summary>
		/// The element tag this class reads and writes, prefixed with ZalviNor.
		/// </summary>
		public override string TagName () {
			string Result = "ZalviNor:Person";
			return Result;
		}
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new TZalviNorPersonXml(AOwner);
			return Result;
		}
	}
} /* TZalviNorPersonXml */

} /* namespace VelvoZo */
