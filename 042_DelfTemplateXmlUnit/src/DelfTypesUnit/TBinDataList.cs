using Borland.Delphi;

namespace DelfTypesUnit
{
    /// <summary>The parameters of an engine answer (TBinMsgArgObj.BinDataList); the list owns them.</summary>
    [TUnitName("DelfTypesUnit")]
    public class TBinDataList : Borland.Vcl.TObjectList
    {
        public TBinDataList() : base(true)
        {
        }

        public new TBinParamObj get_Items(int Index)
        {
            return (TBinParamObj)base.get_Items(Index);
        }

        /// <summary>A new empty parameter at the end of the list.</summary>
        public TBinParamObj AddNew()
        {
            TBinParamObj Result = new TBinParamObj();
            Add(Result);
            return Result;
        }

        public new TBinParamObj this[int Index]
        {
            get { return get_Items(Index); }
        }
    }
}
