using System;
using System.Runtime.InteropServices;
using DelfTypesUnit;

namespace DelfExternalFunctionUnit
{
    /// <summary>
    /// A call of an external function: the node it is called for (BinPathObj), its parameters (the
    /// message's data list) and the result the function sets.
    /// </summary>
    public partial class TDelfExternalParamAndResult
    {
        readonly TBinMsgArgObj FBinMsgArgObj;
        TBinParamObj FResult;

        public TDelfExternalParamAndResult(TBinMsgArgObj BinMsgArgObj)
        {
            FBinMsgArgObj = BinMsgArgObj;
        }

        public TBinPathObj BinPathObj
        {
            get { return FBinMsgArgObj.BinPath; }
        }

        public int ParameterCount
        {
            get { return FBinMsgArgObj.BinDataList.Count; }
        }

        public TBinParamObj this[int Index]
        {
            get { return FBinMsgArgObj.BinDataList[Index]; }
        }

        /// <summary>The parameter at Index (the Parameters property, as the Delphi side names it).</summary>
        public TBinParamObj get_Parameters(int Index)
        {
            return this[Index];
        }

        /// <summary>Whether the parameters are exactly that many, each of that value type (a string, 8 or 256, either way).</summary>
        public bool ValidParameters([In] int[] ValueTypes)
        {
            if (ValueTypes == null || ValueTypes.Length != ParameterCount)
                return false;
            for (int I = 0; I < ValueTypes.Length; I++)
                if (this[I].ValueType != ValueTypes[I] && !(IsString(this[I].ValueType) && IsString(ValueTypes[I])))
                    return false;
            return true;
        }

        static bool IsString(int ValueType)
        {
            return ValueType == 8 || ValueType == TBinParamObj.vtString;
        }

        /// <summary>The result the function set; null when it set none.</summary>
        public TBinParamObj Result
        {
            get { return FResult; }
        }

        public bool ResultAsBoolean
        {
            set { FResult = new TBinParamObj(value, TBinParamObj.vtBoolean); }
        }

        public int ResultAsInteger
        {
            set { FResult = new TBinParamObj(value, TBinParamObj.vtInteger); }
        }

        public string ResultAsString
        {
            set { FResult = new TBinParamObj(value ?? "", TBinParamObj.vtString); }
        }

        public DateTime ResultAsDate
        {
            set { FResult = new TBinParamObj(value, TBinParamObj.vtDate); }
        }

        /// <summary>The result is Nothing.</summary>
        public void ResultAsNothing()
        {
            FResult = new TBinParamObj(null, TBinParamObj.vtNothing);
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
