namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;


[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TVelvoZoObject : XmlObject.TXmlObject {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TVelvoZoObjectClass : XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a {
		/// <summary>
		/// Metaclass for TVelvoZoObject, the common base of every ZalviNor XML element class here;
		/// its parent is the TXmlObject metaclass.
		/// </summary>
		public TVelvoZoObjectClass() {
			FInstanceTypeHandle = typeof ( TVelvoZoObject ).TypeHandle;
			FClassParent = XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
		}
		/// <summary>
		/// Sets the shared Instance before the instance type's class constructor runs, so
		/// subclasses can read it as their parent.
		/// </summary>
		static TVelvoZoObjectClass() {
			Instance = new VelvoZo.TVelvoZoObject.TVelvoZoObjectClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TVelvoZoObject ).TypeHandle );
		}
		/// <summary>
		/// Builds a plain TVelvoZoObject; subclasses override this to build their own type.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new TVelvoZoObject(AOwner);
			return Result;
		}
	}
} /* TVelvoZoObject */

} /* namespace VelvoZo */
