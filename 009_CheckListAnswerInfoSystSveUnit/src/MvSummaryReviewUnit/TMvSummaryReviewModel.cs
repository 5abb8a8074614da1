using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvSummaryReviewUnit
{
    /// <summary>
    /// The summary review form of the conclusion stage (the country's form derives from it, e.g. TMvSummaryReviewOneModel).
    /// No file shows its form id or group: its id is taken from the class name, directly under the year.
    /// </summary>
    [Borland.Delphi.TUnitName("MvSummaryReviewUnit")]
    public partial class TMvSummaryReviewModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvSummaryReviewModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvSummaryReviewModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        /// <summary>
        /// Puts the audit steps (TStepMd) of post Post in the current year's audit programme into Layout, in programme
        /// order; a post the programme does not hold adds none. StepItems is for the rows a view makes of them: none here.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static void GetStepModelList(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, TList Layout, TObjectList StepItems)
        {
            TMd Steps = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1);
            if (Steps == null)
                return;
            for (int I = 0; I < Steps.ModelCount(); I++)
                if (Steps.GetModel(I) is MvAuditStepModelsUnit.TStepMd)
                    Layout.Add(Steps.GetModel(I));
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Meta : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static new Meta Instance = new Meta();

            public Meta()
            {
                FInstanceTypeHandle = typeof(TMvSummaryReviewModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string HardCodedFormId()
            {
                return "summary-review";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvSummaryReviewModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvSummaryReviewModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
