namespace VelvoZo
{
    public partial class TVelvoZo
    {
        public partial class TVelvoZoClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TVelvoZoClass Instance;
        }
    }

    public partial class TVelvoZoObject
    {
        public partial class TVelvoZoObjectClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TVelvoZoObjectClass Instance;
        }
    }

    public partial class TZalviNorBoardMemberXml
    {
        public partial class TZalviNorBoardMemberXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorBoardMemberXmlClass Instance;
        }
    }

    public partial class TZalviNorChairmanXml
    {
        public partial class TZalviNorChairmanXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorChairmanXmlClass Instance;
        }
    }

    public partial class TZalviNorCompanyXml
    {
        public partial class TZalviNorCompanyXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorCompanyXmlClass Instance;
        }
    }

    public partial class TZalviNorEmploeesXml
    {
        public partial class TZalviNorEmploeesXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorEmploeesXmlClass Instance;
        }
    }

    public partial class TZalviNorKeyPersonXml
    {
        public partial class TZalviNorKeyPersonXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorKeyPersonXmlClass Instance;
        }
    }

    public partial class TZalviNorOwnerCompanyXml
    {
        public partial class TZalviNorOwnerCompanyXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorOwnerCompanyXmlClass Instance;
        }
    }

    public partial class TZalviNorPersonXml
    {
        public partial class TZalviNorPersonXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorPersonXmlClass Instance;
        }
    }

    public partial class TZalviNorSubsidiaryCompanyXml
    {
        public partial class TZalviNorSubsidiaryCompanyXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorSubsidiaryCompanyXmlClass Instance;
        }
    }
}
