using System.ComponentModel;
using MvModelUnit;

namespace SignatureFrameUnit
{
    /// <summary>A person of the assignment's staff (the assignment entry form's staff grid), as the signatures name them.</summary>
    [Borland.Delphi.TUnitName("SignatureFrameUnit")]
    public struct TAssignmentPerson
    {
        public string Guid;
        public string FirstName;
        public string Surname;
        public string Initials;
        public string Position;
    }

    /// <summary>
    /// The signature frame of the audit forms (who prepared and approved a form, from the assignment's staff); only the
    /// class methods the printouts call are written here.
    /// </summary>
    [Borland.Delphi.TUnitName("SignatureFrameUnit")]
    public partial class TSignatureFrame : Borland.Vcl.TFrame
    {
        public TSignatureFrame(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The person of the assignment's staff with the id Guid; an empty person when the staff has none.</summary>
        public static void AssignmentstaffSignersFromGuid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Guid, out TAssignmentPerson Person)
        {
            Person = new TAssignmentPerson { Guid = Guid ?? "", FirstName = "", Surname = "", Initials = "", Position = "" };
            TGridMd Staff = AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1) + MvAssignmentEntryUnit.TMvAssignmentEntryModel.Metaclass.Instance.GroupString() + "/" + MvAssignmentEntryUnit.TMvAssignmentEntryModel.Metaclass.Instance.HardCodedFormId() + "/" + MvAssignmentEntryUnit.TMvAssignmentEntryModel.cStaff) as TGridMd;
            for (int Row = 1; Staff != null && Row <= Staff.RowCount(); Row++)
                if (MvUtilsUnit.TMvUtil.GetGridCellStrValue(Staff, "guid", Row) == Person.Guid)
                {
                    Person.FirstName = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Staff, "first-name-edit", Row);
                    Person.Surname = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Staff, "surname-edit", Row);
                    Person.Initials = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Staff, "initials-edit", Row);
                    Person.Position = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Staff, "value-position-strcombo", Row);
                    return;
                }
        }

        /// <summary>The person's position, with WithInitials after the person's initials ("AB, Auditor").</summary>
        public static string ShortPosition(TAssignmentPerson Person, bool WithInitials)
        {
            string Position = Person.Position ?? "";
            return WithInitials && !string.IsNullOrEmpty(Person.Initials) ? Person.Initials + ", " + Position : Position;
        }
    }
}
