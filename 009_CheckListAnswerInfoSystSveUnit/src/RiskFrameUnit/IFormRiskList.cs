namespace RiskFrameUnit
{
    /// <summary>The risks of several forms, form by form.</summary>
    public interface IFormRiskList
    {
        int FormRiskCount { get; }

        TFormRisks this[int Index] { get; }

        TFormRisks get_FormRisks(int Index);
    }
}
