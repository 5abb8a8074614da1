namespace DelfTypesUnit
{
    /// <summary>
    /// A message to the engine about the node at BinPath and its answer: BinDataList holds one
    /// parameter per node (or value) the engine gives back.
    /// </summary>
    public partial class TBinMsgArgObj
    {
        public TBinPathObj BinPath = new TBinPathObj();
        public readonly TBinDataList BinDataList = new TBinDataList();
        /// <summary>The engine command (dcXxx number) the message carries; -1 in an answer that refuses it.</summary>
        public int Command;
        public int CallerId;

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
