namespace DelfTypesUnit
{
    /// <summary>
    /// A question to the engine about a path in a package: its string form (StrPath) and its
    /// binary form (BinParam.Meta.BinPath), the engine filling in the one asked for; Command is -1
    /// in an answer that found no such path.
    /// </summary>
    public partial class TStrToBinMsgArgObj
    {
        public string Package;
        public string StrPath;
        public TBinParamObj BinParam = new TBinParamObj { Meta = new TMetaObj() };
        public int Command;
    }
}
