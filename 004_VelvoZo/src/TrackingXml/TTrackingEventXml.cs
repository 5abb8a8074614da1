/*
 * Metaclass for TTrackingEventXml, the element that TTrackingManager.Add fills with Timestamp,
 * Module, Action and Details. The static constructor creates the shared Instance. The virtual
 * factory builds an event element under an optional owner XML object.
 */
namespace TrackingXml {
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using XmlObject;

[Borland.Delphi.TUnitNameAttribute("TrackingXml")]
public partial class TTrackingEventXml : XmlObject.TXmlObject {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TTrackingEventXmlClass : XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a {
		public TTrackingEventXmlClass() {
			FInstanceTypeHandle = typeof ( TTrackingEventXml ).TypeHandle;
			FClassParent = XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
		}
		static TTrackingEventXmlClass() {
			Instance = new TrackingXml.TTrackingEventXml.TTrackingEventXmlClass();
			// Instance is set before the event type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( TrackingXml.TTrackingEventXml ).TypeHandle );
		}
		/// <summary>
		/// AOwner defaults to null, which gives an event element with no owning XML object.
		/// </summary>
		public override object __n44d8890f883820620ec58307/* Create */ ([global::System.Runtime.InteropServices.DefaultParameterValue(null)] XmlObject.TXmlObject AOwner) {
			object Result = new TTrackingEventXml(AOwner);
			return Result;
		}
	}
} /* TTrackingEventXml */

} /* namespace TrackingXml */
