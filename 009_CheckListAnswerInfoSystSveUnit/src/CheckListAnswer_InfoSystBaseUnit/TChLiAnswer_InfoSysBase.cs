namespace CheckListAnswer_InfoSystBaseUnit
{
    /// <summary>
    /// The answer rules of the information system checklist, one class per country and version: which
    /// rows of the checklist are open, and the guidance shown for the answers given.
    /// </summary>
    [Borland.Delphi.TUnitName("CheckListAnswer_InfoSystBaseUnit")]
    public abstract class TChLiAnswer_InfoSysBase
    {
        protected internal abstract string GetLocalLanguage();

        /// <summary>
        /// Whether row ARow is closed to input; AnswerStr gets the guidance, UpdateIndex the branch taken.
        /// </summary>
        public abstract bool IsDisabledRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex);
    }
}
