/*
 * Adds text readers to the company description forms and declares the irregularities and errors
 * form. Both readers find a model by an address built from MakeYearsStr(1), the group
 * "company-description" and a form id. A form that is missing gives an empty result instead of an
 * error. GetConclusionText gives null and GetControl_EndlessText gives "". The irregularities
 * form's class reference works like the other company description forms: a fixed id plus two
 * factory methods.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReTypes;

namespace MvCompanyDescriptionUnit
{
    public partial class TMvCompanyDescriptionModel
    {
        /// <summary>
        /// The conclusion ("conclusion-memo") of the current year's company description form FormId, under Caption; nil
        /// when the file has no such form.
        /// </summary>
        public static TCaptionValueBox GetConclusionText(ij Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string FormId, string Caption)
        {
            // Looks the form up in the year given by MakeYearsStr(1) through the address-based
            // overload, not the item-based one.
            TMd Form = GetCompanyDescriptionModel(AppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1), FormId);
            if (Form == null)
                return null;
            // The memo is looked up with false as the second argument; if it is absent or is not a
            // TStrMd, the box is still made, with an empty value.
            TStrMd Text = Form.FindModel("conclusion-memo", false) as TStrMd;
            return new TCaptionValueBox(Caption, Text == null ? "" : Text.Value);
        }
    }

    public partial class TItEnvironmentCompanyDescriptionModel
    {
        /// <summary>
        /// The IT environment form's controls ("controls-model-endless") as text: a line a control, its texts joined by
        /// " - "; "" when the file has no such form.
        /// </summary>
        public static string GetControl_EndlessText(Metaclass Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            // The address is built by hand, for example MakeYearsStr(1) +
            // "/company-description/it-environment/controls-model-endless"; if that model is
            // missing or not a TGridMd, Controls is null.
            TGridMd Controls = AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1) + "/" + cGroup + "/" + Self.HardCodedFormId() + "/controls-model-endless") as TGridMd;
            string Result = "";
            // The null check sits in the loop condition, so a missing grid skips the loop and ""
            // is returned.
            for (int Row = 0; Controls != null && Row < Controls.RowCount(); Row++)
            {
                string Line = "";
                for (int Col = 0; Col < Controls.ModelCount(); Col++)
                {
                    // Each cell is trimmed before it is tested, so a cell holding only spaces
                    // counts as empty.
                    string Text = Controls.GetCell(Col, Row).ValueAsString().Trim();
                    // Empty cells are skipped without leaving a separator; cells "A", " ", "B " in
                    // a row give "A - B".
                    if (Text != "")
                        Line = Line == "" ? Text : Line + " - " + Text;
                }
                // A row whose cells are all empty adds no line, so no blank lines appear between
                // rows.
                if (Line != "")
                    Result = Result == "" ? Line : Result + "\r\n" + Line;
            }
            return Result;
        }
    }

    /// <summary>The company description form on irregularities and errors (no file holds it; its printouts read it).</summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TInregularityAndErrorsCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        public TInregularityAndErrorsCompanyDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TInregularityAndErrorsCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvCompanyDescriptionModel.ij
        {
            /// <summary>
            /// The single shared class reference for this form; `new` hides the inherited Instance.
            /// </summary>
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TInregularityAndErrorsCompanyDescriptionModel).TypeHandle;
                // Sets brv, the static ij of TMvCompanyDescriptionModel, as FClassParent.
                FClassParent = TMvCompanyDescriptionModel.ij.brv;
            }

            public override string HardCodedFormId()
            {
                // With the group, the model's address becomes, for a YearsAddress of
                // "/root/years[1]", "/root/years[1]/company-description/inregularity-and-errors".
                return "inregularity-and-errors";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                // Builds the form from its navigation tree item.
                return new TInregularityAndErrorsCompanyDescriptionModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                // Builds the form from a stored XML element of the given file version.
                return new TInregularityAndErrorsCompanyDescriptionModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
