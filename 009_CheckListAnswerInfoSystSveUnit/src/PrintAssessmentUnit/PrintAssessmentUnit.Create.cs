/*
 * Gives eight printout classes and four form model classes their constructors, and gives the
 * nested class of each a static field of its own type. Every printout constructor hands its report
 * name, storage unit, navigation tree item and form address unchanged to its base and does nothing
 * more. Every model has two constructors: one builds it from a navigation tree item, the other
 * from a saved XML element. The partial classes span three namespaces, so a summary review
 * printout sits beside the assessment ones.
 */
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

// The constructors of the assessment printouts and form models and their class references' singletons (no other file holds them).
namespace PrintAssessmentUnit
{
    public partial class TPrintAssessM
    {
        /// <summary>
        /// Nothing is checked here, so a null name, item or address reaches the base as it is; any
        /// change to setup belongs in the base or in another part of this class.
        /// </summary>
        public TPrintAssessM(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sc
        {
            /// <summary>
            /// Static and not readonly, so it reads null until an instance is stored in it; all
            /// eleven fields like it below behave the same.
            /// </summary>
            public static sc buc;
        }
    }
}

namespace PrintAssessmentUnit
{
    public partial class TPrintBaseAssessment
    {
        public TPrintBaseAssessment(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sd
        {
            public static sd bud;
        }
    }
}

namespace PrintAssessmentUnit
{
    public partial class TPrintAccountingNote
    {
        public TPrintAccountingNote(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sf
        {
            public static sf buf;
        }
    }
}

namespace PrintAssessmentUnit
{
    public partial class TPrintNote
    {
        public TPrintNote(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sh
        {
            public static sh buh;
        }
    }
}

namespace PrintAssessmentUnit
{
    public partial class TPrintCashFlow
    {
        public TPrintCashFlow(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sj
        {
            public static sj buj;
        }
    }
}

namespace PrintAssessmentUnit
{
    public partial class TPrintKoncern
    {
        public TPrintKoncern(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sl
        {
            public static sl bul;
        }
    }
}

namespace PrintAssessmentUnit
{
    public partial class TPrintAssessmentHead
    {
        public TPrintAssessmentHead(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sm
        {
            public static sm bum;
        }
    }
}

namespace PrintSummaryReviewUnit
{
    public partial class TPrintSummaryReviewHead
    {
        /// <summary>
        /// This printout belongs to PrintSummaryReviewUnit, yet it takes the same four values as
        /// the assessment printouts and likewise passes them straight on.
        /// </summary>
        public TPrintSummaryReviewHead(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class sn
        {
            public static sn bun;
        }
    }
}

namespace MvAssessmentUnit
{
    public partial class TMvAccountingNoteModel
    {
        /// <summary>
        /// Builds the model from a navigation tree item; the base does all the work.
        /// </summary>
        public TMvAccountingNoteModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// The attribute gives this constructor the name CreateXml, which sets it apart from the
        /// item constructor above; the element, FileVersion and Options go to the base untouched.
        /// Callers may leave Options out, and its type's default is then passed.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAccountingNoteModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class se
        {
            public static se bue;
        }
    }
}

namespace MvAssessmentUnit
{
    public partial class TMvNoteModel
    {
        /// <summary>
        /// Has the same pair of constructors as the accounting note model; TMvCashFlowModel and
        /// TMvKoncernModel below have the same pair too.
        /// </summary>
        public TMvNoteModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvNoteModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class sg
        {
            public static sg bug;
        }
    }
}

namespace MvAssessmentUnit
{
    public partial class TMvCashFlowModel
    {
        public TMvCashFlowModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Any check of the saved element and its version happens in the base, because this
        /// constructor adds none.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvCashFlowModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class si
        {
            public static si bui;
        }
    }
}

namespace MvAssessmentUnit
{
    public partial class TMvKoncernModel
    {
        public TMvKoncernModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvKoncernModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public partial class sk
        {
            public static sk buk;
        }
    }
}
