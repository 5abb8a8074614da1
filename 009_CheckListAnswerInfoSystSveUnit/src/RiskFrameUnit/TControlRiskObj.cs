namespace RiskFrameUnit
{
    /// <summary>A form's control risk: the text of its "control-risk" memo.</summary>
    [Borland.Delphi.TUnitName("RiskFrameUnit")]
    public class TControlRiskObj : TRiskObj
    {
        public TControlRiskObj(string RiskNote) : base(RiskNote)
        {
        }
    }
}
