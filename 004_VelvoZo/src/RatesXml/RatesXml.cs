/*
 * Defines metaclasses for three XML object types, TRateGroupXml, TRateXml and TRatesXml. Each
 * metaclass keeps one shared instance in ClassesInstance and records its instance type. Each one
 * also records the TXmlObject metaclass as its parent. An overridden factory on each builds new
 * objects for an optional owner.
 */
namespace RatesXml
{
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using DelfAttributesUnit;
    using DelfConstantUnit;
    using DelfFieldsUnit;
    using DelfTypesUnit;
    using CyveviaSystemTypes;
    using RatesXml;
    using RatesXml.Units;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using XmlObject;

    [TUnitName("RatesXml")]
    public partial class TRateGroupXml : TXmlObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TRateGroupXmlClass : TXmlObject.__na9547078b6e7f0aadd418a4a
        {
            public TRateGroupXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TRateGroupXml).TypeHandle;
                // All three metaclasses share this parent, so none of them sits above another in
                // the metaclass chain.
                this.FClassParent = TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
            }

            static TRateGroupXmlClass()
            {
                // The shared instance is stored before the object type's static constructor is
                // forced, so that constructor can already see it.
                ClassesInstance = new TRateGroupXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TRateGroupXml).TypeHandle);
            }

            /// <summary>
            /// AOwner defaults to null, so a rate group can be created without an owner; the owner
            /// is passed straight to the constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                return new TRateGroupXml(AOwner);
            }
        }
    }

    [TUnitName("RatesXml")]
    public partial class TRateXml : TXmlObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TRateXmlClass : TXmlObject.__na9547078b6e7f0aadd418a4a
        {
            public TRateXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TRateXml).TypeHandle;
                this.FClassParent = TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
            }

            static TRateXmlClass()
            {
                ClassesInstance = new TRateXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TRateXml).TypeHandle);
            }

            /// <summary>
            /// Returns a new TRateXml on each call, with the given owner, which may be null.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                return new TRateXml(AOwner);
            }
        }
    }

    [TUnitName("RatesXml")]
    public partial class TRatesXml : TXmlObject
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TRatesXmlClass : TXmlObject.__na9547078b6e7f0aadd418a4a
        {
            public TRatesXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TRatesXml).TypeHandle;
                this.FClassParent = TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
            }

            static TRatesXmlClass()
            {
                ClassesInstance = new TRatesXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TRatesXml).TypeHandle);
            }

            /// <summary>
            /// Same factory for the collection type; nothing is reused between calls.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                return new TRatesXml(AOwner);
            }
        }
    }
}
