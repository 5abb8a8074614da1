using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvAssignmentEntryUnit
{
    /// <summary>
    /// The assignment entry form (no file holds it; its printouts read it): it lies with the fundamental data
    /// ("/root/years[1]/fundamentaldata/AssignmentEntry") and holds the assignment's extent (check boxes,
    /// "extent-endless"), its staff ("assignmentstaff-model-endless": each person's id, names, initials, position, title
    /// and tariff), the date the auditor was elected, the other services (check boxes) with their annotations, and the
    /// budget ("budget-grid": a row an operation with its hours per person, by the person's id).
    /// </summary>
    [Borland.Delphi.TUnitName("MvAssignmentEntryUnit")]
    public partial class TMvAssignmentEntryModel : AuditFormMdUnit.TAuditFormMd
    {
        public const string cStaff = "assignmentstaff-model-endless";
        public const string cBudgetGrid = "budget-grid";

        public TMvAssignmentEntryModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvAssignmentEntryModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            AddModel(CheckBoxGrid("extent-endless", new TStrMd("", "")), true);
            TGridMd Staff = new TGridMd(cStaff);
            foreach (string Id in new[] { "guid", "first-name-edit", "surname-edit", "initials-edit", "value-position-strcombo", "titlevalue-position-strcombo" })
                Staff.AddModel(new TColMd(Id, new TStrMd("", "")), false);
            Staff.AddModel(new TColMd("tariff-floatedit", new TFloatMd("", 0)), false);
            AddModel(Staff, true);
            AddModel(new TDateMd("elected-start-date", new Borland.Delphi.TDateTime(0)), true);
            AddModel(CheckBoxGrid("other-services-endless", new TBoolMd("", false, true)), true);
            AddModel(new TStrMd("other-services-annotationstext-memo", ""), true);
            TGridMd Budget = new TGridMd(cBudgetGrid);
            foreach (string Id in new[] { "code", "text", "start", "end" })
                Budget.AddModel(new TColMd(Id, new TStrMd("", "")), false);
            foreach (string Id in new[] { "tot-operation-hours", "cost", "cost-last-year" })
                Budget.AddModel(new TColMd(Id, new TFloatMd("", 0)), false);
            AddModel(Budget, true);
        }

        static TGridMd CheckBoxGrid(string Id, TMd CheckBox)
        {
            TGridMd Result = new TGridMd(Id);
            Result.AddModel(new TColMd("labeltext-edit", new TStrMd("", "")), false);
            Result.AddModel(new TColMd("chkbox", CheckBox), false);
            return Result;
        }

        /// <summary>The assignment's budget: the budget grid of the document's assignment entry form; nil when there is none.</summary>
        public static TGridMd GetBudgetGrid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1) + Metaclass.Instance.GroupString() + "/" + Metaclass.Instance.HardCodedFormId() + "/" + cBudgetGrid) as TGridMd;
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvAssignmentEntryModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string GroupString()
            {
                return "/fundamentaldata";
            }

            public override string HardCodedFormId()
            {
                return "AssignmentEntry";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvAssignmentEntryModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvAssignmentEntryModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
