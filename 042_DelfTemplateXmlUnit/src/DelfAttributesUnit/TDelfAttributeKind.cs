namespace DelfAttributesUnit
{
    /// <summary>The kind of values a form attribute holds (TDelfAttributes.GetKind).</summary>
    [Borland.Delphi.TUnitName("DelfAttributesUnit")]
    public enum TDelfAttributeKind
    {
        akUnknown,
        akInteger,
        akFloat,
        akString,
        akDate,
        akSsn,
        akBoolean
    }
}
