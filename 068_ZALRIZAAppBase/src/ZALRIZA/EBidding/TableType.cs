namespace ZALRIZA.EBidding
{
    /// <summary>
    /// Whether a tender-file table is fixed by the format or holds rows the user may view and edit.
    /// </summary>
    public enum TableType
    {
        Static,
        Dynamic
    }
}
