namespace DelfTypesUnit
{
    /// <summary>
    /// A message to the engine about the node at BinPath and its answer: BinDataList holds one
    /// parameter per node (or value) the engine gives back.
    /// </summary>
    public partial class TBinMsgArgObj
    {
        public TBinPathObj BinPath;
        public readonly TBinDataList BinDataList = new TBinDataList();

        public void Dispose()
        {
            BinDataList.Free();
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
