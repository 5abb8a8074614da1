/*
 * Constructors and small print helpers for the key ratio printout, the Apta test model and
 * printout, and the summary judgement, vested interest and internal scrutiny description lists.
 * Every constructor passes its arguments unchanged to its base, and the XML-reading constructors
 * let callers omit Options. Each nested MetaClass except TPrintAI_Base's is declared new and holds
 * its own static Instance. The helpers share state through a frame passed by ref. Its Report, and
 * for the Apta test its LangStringList, must be set before a helper runs, since each reads them
 * without a null check.
 */
using AuditPrint;
using BaseAppStorageUnit;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;

// The constructors of PrintCompanyDescriptionUnit.KeyRatioAptaAndIndependence.cs's printouts and models, their class references' singletons and the
// helpers their bodies call (no other file holds them).
namespace PrintCompanyDescriptionUnit
{
    public partial class TPrintKeyRatio
    {
        public TPrintKeyRatio(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public new partial class MetaClass
        {
            public static MetaClass Instance;
        }

        /// <summary>What the body's parts share: the printout printed into.</summary>
        internal class KeyRatioFrame
        {
            public TAuditMvPrintout Report;
        }

        /// <summary>The number of financial years a chart shows: the file's, at most the table's four.</summary>
        internal static int GraphPointCount(ref KeyRatioFrame l)
        {
            // Caps the storage unit's financial year count at 4: five years give 4 points, three
            // give 3, and a count of 0 passes through as 0.
            return System.Math.Min(CompDataUnit.TCompData.GetFinancialYearCount(l.Report.AppStorageUnit), 4);
        }
    }
}

namespace MvAptaTestUnit
{
    public partial class TMvAptaTestModel
    {
        public TMvAptaTestModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// The attribute gives this constructor the identifier CreateXml. It builds the model from
        /// an XML element and the file's version, and the caller may leave out Options.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAptaTestModel(IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public new partial class MetaClass
        {
            /// <summary>
            /// Declared static new, so it hides any Instance inherited from the base model's
            /// MetaClass; TMvAptaTestModel.MetaClass.Instance names this field.
            /// </summary>
            public static new MetaClass Instance;
        }
    }
}

namespace PrintMvAptaTestUnit
{
    public partial class TPrintMvAptaTest
    {
        public TPrintMvAptaTest(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public new partial class MetaClass
        {
            public static MetaClass Instance;
        }

        /// <summary>What the body's parts share: the printout and the texts of AptaTest.txt (0 and 1 the memos' captions, 2 the questions' heading).</summary>
        internal class AptaTestFrame
        {
            public TAuditMvPrintout Report;
            public TStringList LangStringList;
        }

        /// <summary>The questions' heading (line 2 of AptaTest.txt), when the file has it.</summary>
        internal static void PrintHeading(ref AptaTestFrame l)
        {
            // Count must exceed 2 for index 2 to exist. With a two-line file, both the heading and
            // its row break are skipped and no exception is raised.
            if (l.LangStringList.Count > 2)
            {
                l.Report.TextPrint(l.LangStringList.get_Strings(2), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                // Ends the heading's row so the first question's caption starts on a fresh row
                // instead of continuing the heading line.
                l.Report.NewRow(TRowSpacing.rsNormal);
            }
        }

        /// <summary>A test question: its caption, then its description over the width of the page.</summary>
        internal static void PrintQuestion(ref AptaTestFrame l, AptaTestTypesUnit.TAptaTestQuery Question)
        {
            l.Report.TextPrint(Question.Caption, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
            // The caption gets its own row, so a description always starts below it.
            l.Report.NewRow(TRowSpacing.rsNormal);
            // A null or empty description is skipped, and such a question prints only its bold
            // caption. Otherwise the text runs from x 0.0 to the position GlueToRightMargin
            // returns, in the normal font.
            if (!string.IsNullOrEmpty(Question.Description))
                l.Report.LongTextPrint(Question.Description, 0.0, l.Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
        }
    }
}

namespace MvDescriptionListUnit
{
    public partial class TAI_SummaryJudgement
    {
        public TAI_SummaryJudgement(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TAI_SummaryJudgement(IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public new partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TAI_VestedInterest
    {
        public TAI_VestedInterest(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TAI_VestedInterest(IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public new partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TAI_InternalScrutiny
    {
        public TAI_InternalScrutiny(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TAI_InternalScrutiny(IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public new partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }
}

namespace PrintDescriptionListUnit
{
    public partial class TPrintAI_SummaryJudgement
    {
        public TPrintAI_SummaryJudgement(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public new partial class MetaClass
        {
            /// <summary>
            /// Declared new, this nested MetaClass hides any inherited one of the same name, so
            /// MetaClass written inside this printout means this type and its own Instance.
            /// </summary>
            public static MetaClass Instance;
        }
    }

    public partial class TPrintAI_VestedInterest
    {
        public TPrintAI_VestedInterest(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public new partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public abstract partial class TPrintAI_Base
    {
        public partial class MetaClass
        {
            /// <summary>
            /// The abstract base keeps a MetaClass of its own here, which is not declared new,
            /// unlike the derived printouts' MetaClass types.
            /// </summary>
            public static MetaClass Instance;
        }
    }
}
