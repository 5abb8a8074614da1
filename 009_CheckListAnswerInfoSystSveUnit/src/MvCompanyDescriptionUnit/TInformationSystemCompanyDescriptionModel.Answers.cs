using CheckListAnswer_InfoSystBaseUnit;

namespace MvCompanyDescriptionUnit
{
    public partial class TInformationSystemCompanyDescriptionModel
    {
        /// <summary>
        /// Whether row ARow of the form's checklist is closed to input, as the checklist of the document's country
        /// answers it (TChLiAnswer_InfoSys of its local language); AnswerStr gets the guidance, UpdateIndex the branch.
        /// </summary>
        public static bool IsDisabledRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
        {
            return CountryAnswers(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).LocalLanguage).IsDisabledRow(AppStorageUnit, ARow, ref AnswerStr, ref UpdateIndex);
        }

        static TChLiAnswer_InfoSysBase CountryAnswers(string LocalLanguage)
        {
            if (Borland.Vcl.Units.SysUtils.AnsiSameText(LocalLanguage, "NOR"))
                return new CheckListAnswer_InfoSystNorUnit2022_4.TChLiAnswer_InfoSysNor2022_4();
            if (Borland.Vcl.Units.SysUtils.AnsiSameText(LocalLanguage, "DAN"))
                return new CheckListAnswer_InfoSystDanUnit2022_4.TChLiAnswer_InfoSysDan2022_4();
            return new CheckListAnswer_InfoSystSveUnit2022_4.TChLiAnswer_InfoSysSve2022_4();
        }
    }
}
