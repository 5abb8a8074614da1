/*
 * Class object for TTrackingXml: it records the type handle and parent class, keeps one shared
 * ClassDef created by its static constructor, and overrides the factory that creates a
 * TTrackingXml under an optional owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TrackingXml
{
    [Borland.Delphi.TUnitName("TrackingXml")]
    public partial class TTrackingXml : XmlObject.TXmlObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTTrackingXml : XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a
        {
            public MetaTTrackingXml()
            {
                FInstanceTypeHandle = typeof(TTrackingXml).TypeHandle;
                // Links to the parent class object so lookups that walk the class chain reach
                // TXmlObject.
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }

            static MetaTTrackingXml()
            {
                ClassDef = new TTrackingXml.MetaTTrackingXml();
                RuntimeHelpers.RunClassConstructor(typeof(TTrackingXml).TypeHandle);
            }

            /// <summary>
            /// AOwner defaults to null, producing a document with no owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] XmlObject.TXmlObject AOwner)
            {
                object Result = new TTrackingXml(AOwner);
                return Result;
            }
        }
    }
}
