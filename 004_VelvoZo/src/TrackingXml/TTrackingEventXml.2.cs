/*
 * Provides the shared metaclass for tracking event XML objects. It records the TTrackingEventXml
 * type and the TXmlObject metaclass as parent, and its factory builds a new object for an optional
 * owner.
 */
namespace TrackingXml
{
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using DelfAttributesUnit;
    using DelfConstantUnit;
    using DelfTypesUnit;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using TrackingXml.Units;
    using XmlObject;

    [TUnitName("TrackingXml")]
    public partial class TTrackingEventXml : TXmlObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TTrackingEventXmlClass : TXmlObject.__na9547078b6e7f0aadd418a4a
        {
            public TTrackingEventXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TTrackingEventXml).TypeHandle;
                this.FClassParent = TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
            }

            static TTrackingEventXmlClass()
            {
                // ClassesInstance is assigned first, and then the object type's static constructor
                // is forced to run.
                ClassesInstance = new TTrackingEventXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TTrackingEventXml).TypeHandle);
            }

            /// <summary>
            /// A null AOwner is allowed by default and is passed on as is.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TTrackingEventXml(AOwner);
                return obj2;
            }
        }
    }
}
