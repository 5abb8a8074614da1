namespace VelvoZo {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;

[Borland.Delphi.TUnitNameAttribute("VelvoZo")]
public partial class TVelvoZo : VelvoZo.TVelvoZoObject {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TVelvoZoClass : VelvoZo.TVelvoZoObject.TVelvoZoObjectClass {
		/// <summary>
		/// Metaclass for the TVelvoZo element, which TCacheItem takes as its main payload.
		/// </summary>
		public TVelvoZoClass() {
			FInstanceTypeHandle = typeof ( TVelvoZo ).TypeHandle;
			FClassParent = TVelvoZoObject.TVelvoZoObjectClass.Instance;
		}
		/// <summary>
		/// Creates the singleton metaclass first, then forces the instance type's static
		/// initialisation.
		/// </summary>
		static TVelvoZoClass() {
			Instance = new TVelvoZo.TVelvoZoClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( VelvoZo.TVelvoZo ).TypeHandle );
		}
		/// <summary>
		/// Builds a new TVelvoZo under the given owner, which may be null.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new TVelvoZo(AOwner);
			return Result;
		}
	}
} /* TVelvoZo */

} /* namespace VelvoZo */
