namespace DelfTypesUnit
{
    /// <summary>
    /// Where a value is stored in a root's data (the engine's file path): the form and instance,
    /// the page, group and endless section, the endless row, the field number and the attribute.
    /// </summary>
    public partial class TStoragePathObj
    {
        public string Package;
        public int Root = -1;
        public string FormName;
        public int Instance = -1;
        public int PageIndex;
        public string Group;
        public string Endless;
        public int EndlessRow = -1;
        public int FieldNum = -1;
        public string Attr;
    }

    /// <summary>The type of a node's values as the engine names it (its number and its name).</summary>
    public partial class TBinTypeObj
    {
        public TBinTypeTag BinTypeTag;
        public string TypeAsStr;
    }
}
