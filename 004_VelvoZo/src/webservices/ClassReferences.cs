namespace webservices
{
    public partial class GetCompanyDetailsByOrgNoCompletedEventArgs
    {
        public partial class GetCompanyDetailsByOrgNoCompletedEventArgsClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static GetCompanyDetailsByOrgNoCompletedEventArgsClass Instance;
        }
    }

    public partial class QueryCompanyCompletedEventArgs
    {
        public partial class QueryCompanyCompletedEventArgsClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static QueryCompanyCompletedEventArgsClass Instance;
        }
    }

    public partial class IAkRegservice
    {
        public partial class IAkRegserviceClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static IAkRegserviceClass Instance;
        }
    }
}
