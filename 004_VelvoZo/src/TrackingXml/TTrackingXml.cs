/*
 * Metaclass for TTrackingXml, the document that TTrackingManager.Add builds with no owner, fills
 * with one event, and saves or splices into the temp file. It holds the shared Instance and a
 * factory for new documents.
 */
namespace TrackingXml {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;

[Borland.Delphi.TUnitNameAttribute("TrackingXml")]
public partial class TTrackingXml : XmlObject.TXmlObject {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TTrackingXmlClass : XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a {
		public TTrackingXmlClass() {
			FInstanceTypeHandle = typeof ( TTrackingXml ).TypeHandle;
			FClassParent = XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
		}
		static TTrackingXmlClass() {
			Instance = new TrackingXml.TTrackingXml.TTrackingXmlClass();
			// Instance is set before the document type's static constructor is forced to run.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( TrackingXml.TTrackingXml ).TypeHandle );
		}
		/// <summary>
		/// AOwner may be omitted, in which case it defaults to null.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new TTrackingXml(AOwner);
			return Result;
		}
	}
} /* TTrackingXml */

} /* namespace TrackingXml */
