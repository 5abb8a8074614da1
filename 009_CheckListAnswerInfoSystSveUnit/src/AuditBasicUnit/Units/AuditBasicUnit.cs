namespace AuditBasicUnit.Units
{
    /// <summary>Unit class of AuditBasicUnit: whether the document is being converted into a new financial year.</summary>
    [Borland.Delphi.TUnitName("AuditBasicUnit")]
    public sealed class AuditBasicUnit
    {
        /// <summary>Set while a document is converted into a new financial year.</summary>
        public static bool FromYearConvert;
    }
}
