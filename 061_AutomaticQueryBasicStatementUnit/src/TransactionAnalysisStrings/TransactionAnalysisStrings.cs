namespace TransactionAnalysisStrings.Units
{
    /// <summary>
    /// The resource strings of the automatic queries' printouts (cMessageStr...): their texts are in no part, so each
    /// answers its own name.
    /// </summary>
    [Borland.Delphi.TUnitName("TransactionAnalysisStrings")]
    public sealed class TransactionAnalysisStrings
    {
    }
}
