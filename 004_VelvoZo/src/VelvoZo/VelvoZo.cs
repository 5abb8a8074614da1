/*
 * Declares metaclasses for a family of XML object types derived from TVelvoZoObject. Each
 * metaclass's static constructor stores one shared instance in ClassesInstance and then forces the
 * object type's own static constructor. Instance constructors link each metaclass to its parent's
 * shared instance. This gives the chain subsidiary company, owner company, TVelvoZoObject, then
 * the TXmlObject metaclass. Most subclasses override TagName with a fixed "ZalviNor:" name, and
 * each factory builds a new object for an optional owner.
 */
namespace VelvoZo
{
    using VelvoZo;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using DelfAttributesUnit;
    using DelfConstantUnit;
    using DelfTypesUnit;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using XmlObject;

    [TUnitName("VelvoZo")]
    public partial class TZalviNorPersonXml : TVelvoZoObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TZalviNorPersonXmlClass : TVelvoZoObjectClass
        {
            /// <summary>
            /// Metaclass for the person model; FClassParent links it to the shared base metaclass,
            /// so class lookups walk up to TVelvoZoObject.
            /// </summary>
            public TZalviNorPersonXmlClass()
            {
                // Names TZalviNorPersonXml, the same type that the factory below creates.
                this.FInstanceTypeHandle = typeof(TZalviNorPersonXml).TypeHandle;
                this.FClassParent = TVelvoZoObjectClass.ClassesInstance;
            }

            static TZalviNorPersonXmlClass()
            {
                // ClassesInstance is set before the person type's static constructor is forced, so
                // code run by that constructor already finds the shared metaclass.
                ClassesInstance = new TZalviNorPersonXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorPersonXml).TypeHandle);
            }

            /// <summary>
            /// Replaces the inherited tag with the fixed name "ZalviNor:Person"; every TagName
            /// override in this file uses the same prefix before the colon.
            /// </summary>
            public override string TagName()
            {
                string TagName = "ZalviNor:Person";
                return TagName;
            }

            /// <summary>
            /// AOwner defaults to null; each call returns a new person object, never a cached one.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TZalviNorPersonXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TVelvoZoObject : TXmlObject
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TVelvoZoObjectClass : TXmlObject.__na9547078b6e7f0aadd418a4a
        {
            /// <summary>
            /// Base of the metaclass chain in this file; its parent is the TXmlObject metaclass
            /// rather than a metaclass declared here.
            /// </summary>
            public TVelvoZoObjectClass()
            {
                this.FInstanceTypeHandle = typeof(TVelvoZoObject).TypeHandle;
                this.FClassParent = TXmlObject.__na9547078b6e7f0aadd418a4a.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// The base must be set up before any subclass metaclass reads
            /// TVelvoZoObjectClass.ClassesInstance as its parent.
            /// </summary>
            static TVelvoZoObjectClass()
            {
                ClassesInstance = new TVelvoZoObjectClass();
                RuntimeHelpers.RunClassConstructor(typeof(TVelvoZoObject).TypeHandle);
            }

            /// <summary>
            /// Builds a plain TVelvoZoObject for an optional owner; each subclass metaclass
            /// replaces this factory so that it builds its own type.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TVelvoZoObject(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TZalviNorCompanyXml : TVelvoZoObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TZalviNorCompanyXmlClass : TVelvoZoObject.TVelvoZoObjectClass
        {
            public TZalviNorCompanyXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorCompanyXml).TypeHandle;
                // Reading the base's shared ClassesInstance links the company metaclass to the
                // same base metaclass object as its sibling types.
                this.FClassParent = TVelvoZoObject.TVelvoZoObjectClass.ClassesInstance;
            }

            static TZalviNorCompanyXmlClass()
            {
                // Same order as every static constructor here: the shared instance first, then the
                // object type's static constructor.
                ClassesInstance = new TZalviNorCompanyXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorCompanyXml).TypeHandle);
            }

            /// <summary>
            /// Returns "ZalviNor:Company"; the owner and subsidiary company classes do not derive
            /// from this class and return their own names.
            /// </summary>
            public override string TagName()
            {
                string TagName = "ZalviNor:Company";
                return TagName;
            }

            /// <summary>
            /// Creates a company object with the given owner, which may be null.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TZalviNorCompanyXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TZalviNorBoardMemberXml : TVelvoZoObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TZalviNorBoardMemberXmlClass : TVelvoZoObject.TVelvoZoObjectClass
        {
            public TZalviNorBoardMemberXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorBoardMemberXml).TypeHandle;
                // The parent is the base metaclass, not the person metaclass, so a board member
                // does not count as a kind of TZalviNorPersonXml in class lookups.
                this.FClassParent = TVelvoZoObject.TVelvoZoObjectClass.ClassesInstance;
            }

            static TZalviNorBoardMemberXmlClass()
            {
                ClassesInstance = new TZalviNorBoardMemberXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorBoardMemberXml).TypeHandle);
            }

            public override string TagName()
            {
                // Fixed tag "ZalviNor:BoardMember", the same whatever owner is passed to the
                // factory.
                string TagName = "ZalviNor:BoardMember";
                return TagName;
            }

            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                // Returns a new board member object for the given owner, which may be null.
                object obj2 = new TZalviNorBoardMemberXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TZalviNorChairmanXml : TVelvoZoObject
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TZalviNorChairmanXmlClass : TVelvoZoObject.TVelvoZoObjectClass
        {
            public TZalviNorChairmanXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorChairmanXml).TypeHandle;
                // The chairman metaclass, like the board member metaclass, links straight to the
                // base, so neither is a parent of the other.
                this.FClassParent = TVelvoZoObject.TVelvoZoObjectClass.ClassesInstance;
            }

            static TZalviNorChairmanXmlClass()
            {
                ClassesInstance = new TZalviNorChairmanXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorChairmanXml).TypeHandle);
            }

            public override string TagName()
            {
                string TagName = "ZalviNor:Chairman";
                return TagName;
            }

            /// <summary>
            /// Returns a new chairman object on each call; if AOwner is omitted, it is null.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TZalviNorChairmanXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TZalviNorKeyPersonXml : TVelvoZoObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TZalviNorKeyPersonXmlClass : TVelvoZoObject.TVelvoZoObjectClass
        {
            public TZalviNorKeyPersonXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorKeyPersonXml).TypeHandle;
                // Key persons also link directly to the base metaclass.
                this.FClassParent = TVelvoZoObject.TVelvoZoObjectClass.ClassesInstance;
            }

            static TZalviNorKeyPersonXmlClass()
            {
                ClassesInstance = new TZalviNorKeyPersonXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorKeyPersonXml).TypeHandle);
            }

            public override string TagName()
            {
                // TagName is a metaclass method, so the name is available without creating an
                // object.
                string TagName = "ZalviNor:KeyPerson";
                return TagName;
            }

            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TZalviNorKeyPersonXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TZalviNorOwnerCompanyXml : TVelvoZoObject
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TZalviNorOwnerCompanyXmlClass : TVelvoZoObject.TVelvoZoObjectClass
        {
            public TZalviNorOwnerCompanyXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorOwnerCompanyXml).TypeHandle;
                // This metaclass is itself a parent, because the subsidiary metaclass below links
                // to this shared instance.
                this.FClassParent = TVelvoZoObject.TVelvoZoObjectClass.ClassesInstance;
            }

            static TZalviNorOwnerCompanyXmlClass()
            {
                ClassesInstance = new TZalviNorOwnerCompanyXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorOwnerCompanyXml).TypeHandle);
            }

            public override string TagName()
            {
                // Returns "ZalviNor:OwnerCompany"; a subsidiary overrides it again instead of
                // inheriting this name.
                string TagName = "ZalviNor:OwnerCompany";
                return TagName;
            }

            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TZalviNorOwnerCompanyXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TZalviNorSubsidiaryCompanyXml : TZalviNorOwnerCompanyXml
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TZalviNorSubsidiaryCompanyXmlClass : TZalviNorOwnerCompanyXml.TZalviNorOwnerCompanyXmlClass
        {
            public TZalviNorSubsidiaryCompanyXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorSubsidiaryCompanyXml).TypeHandle;
                // Linking to the owner company metaclass rather than the base makes a subsidiary a
                // kind of owner company in class lookups, one level deeper than its siblings. The
                // shared owner company instance must already exist when this constructor reads it.
                this.FClassParent = TZalviNorOwnerCompanyXml.TZalviNorOwnerCompanyXmlClass.ClassesInstance;
            }

            static TZalviNorSubsidiaryCompanyXmlClass()
            {
                ClassesInstance = new TZalviNorSubsidiaryCompanyXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorSubsidiaryCompanyXml).TypeHandle);
            }

            /// <summary>
            /// Without this override the subsidiary would report the owner company's tag, because
            /// its metaclass derives from TZalviNorOwnerCompanyXmlClass.
            /// </summary>
            public override string TagName()
            {
                string TagName = "ZalviNor:SubsidiaryCompany";
                return TagName;
            }

            /// <summary>
            /// Builds a TZalviNorSubsidiaryCompanyXml, which by inheritance is also a
            /// TZalviNorOwnerCompanyXml.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TZalviNorSubsidiaryCompanyXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TZalviNorEmploeesXml : TVelvoZoObject
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TZalviNorEmploeesXmlClass : TVelvoZoObject.TVelvoZoObjectClass
        {
            public TZalviNorEmploeesXmlClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorEmploeesXml).TypeHandle;
                // The employees metaclass links to the base metaclass, like the non-company types.
                this.FClassParent = TVelvoZoObject.TVelvoZoObjectClass.ClassesInstance;
            }

            static TZalviNorEmploeesXmlClass()
            {
                ClassesInstance = new TZalviNorEmploeesXmlClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorEmploeesXml).TypeHandle);
            }

            public override string TagName()
            {
                string TagName = "ZalviNor:Emploees";
                return TagName;
            }

            /// <summary>
            /// AOwner may be null; a new object is returned each time.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TZalviNorEmploeesXml(AOwner);
                return obj2;
            }
        }
    }

    [TUnitName("VelvoZo")]
    public partial class TVelvoZo : TVelvoZoObject
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TVelvoZoClass : TVelvoZoObject.TVelvoZoObjectClass
        {
            public TVelvoZoClass()
            {
                this.FInstanceTypeHandle = typeof(TVelvoZo).TypeHandle;
                this.FClassParent = TVelvoZoObject.TVelvoZoObjectClass.ClassesInstance;
            }

            static TVelvoZoClass()
            {
                // Stores the shared TVelvoZo metaclass before forcing TVelvoZo's static
                // constructor.
                ClassesInstance = new TVelvoZoClass();
                RuntimeHelpers.RunClassConstructor(typeof(TVelvoZo).TypeHandle);
            }

            /// <summary>
            /// Builds a new TVelvoZo for the given owner; by default the owner is null.
            /// </summary>
            public override object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
            {
                object obj2 = new TVelvoZo(AOwner);
                return obj2;
            }
        }
    }
}
