namespace CheckListAnswer_InfoSystSveUnit
{
    using CheckListAnswer_InfoSystBaseUnit;
    
    /// <summary>
    /// handles checklist Answers for InfoSys
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase
    {
    }
}
