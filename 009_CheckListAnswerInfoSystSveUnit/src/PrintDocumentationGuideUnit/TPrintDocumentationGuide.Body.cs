using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintDocumentationGuideUnit
{
    /// <summary>The printout of the documentation guide form (its checklist, note and amount of documentation).</summary>
    public partial class TPrintDocumentationGuide
    {
        public TPrintDocumentationGuide(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class DocumentationGuideMeta
        {
            public static DocumentationGuideMeta bst;
        }
    }
}
