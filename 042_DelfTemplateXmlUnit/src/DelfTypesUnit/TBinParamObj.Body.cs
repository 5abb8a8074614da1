using System;
using System.Globalization;

namespace DelfTypesUnit
{
    /// <summary>
    /// One parameter of an engine message or answer: the node it is about (Meta) and a value with
    /// its Variant type code (ValueType: 3 integer, 5 double, 7 date, 8 and 256 string, 11 boolean,
    /// 257 encoded list, 1 Nothing).
    /// </summary>
    public partial class TBinParamObj
    {
        public const int vtNothing = 1;
        public const int vtInteger = 3;
        public const int vtDouble = 5;
        public const int vtDate = 7;
        public const int vtBoolean = 11;
        public const int vtString = 256;
        public const int vtEncoded = 257;

        public TMetaObj Meta;
        public object Value;
        public int ValueType;

        public TBinParamObj()
        {
        }

        public TBinParamObj(object Value, int ValueType)
        {
            this.Value = Value;
            this.ValueType = ValueType;
        }

        public string AsString
        {
            get { return Value is DateTime ? ((DateTime)Value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(Value, CultureInfo.InvariantCulture) ?? ""; }
        }

        /// <summary>The value as text in the engine's encoded form (a list "[…]" as it is).</summary>
        public string AsEncoded
        {
            get { return AsString; }
        }

        public int AsInteger
        {
            get { return Convert.ToInt32(Value, CultureInfo.InvariantCulture); }
        }

        /// <summary>The value as an integer; Default when it is Nothing or no number.</summary>
        public int AsIntegerDefault(int Default)
        {
            try
            {
                return Value == null ? Default : Convert.ToInt32(Value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return Default;
            }
        }

        public bool AsBoolean
        {
            get { return Convert.ToBoolean(Value, CultureInfo.InvariantCulture); }
        }

        public double AsDouble
        {
            get { return Convert.ToDouble(Value, CultureInfo.InvariantCulture); }
        }

        public void Dispose()
        {
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
