using System;
using System.Globalization;
using Borland.Delphi;

namespace DelfTypesUnit
{
    /// <summary>
    /// One parameter of an engine message or answer: the node it is about (Meta) and a value with
    /// its Variant type code (ValueType: 3 integer, 5 double, 7 date, 8 and 256 string, 11 boolean,
    /// 257 encoded list, 1 Nothing; 258 and 259 an encoded value that is Nothing or Undefined), held
    /// in Value as the type reads it; StoragePath tells where the engine stores it.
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
        public const int vtEncodedNothing = 258;
        public const int vtEncodedUndefined = 259;

        public TMetaObj Meta;
        public TDelfValueRec Value;
        public ushort ValueType;
        public TStoragePathObj StoragePath;

        public TBinParamObj()
        {
        }

        public TBinParamObj(object Value, int ValueType)
        {
            this.ValueType = (ushort)ValueType;
            switch (ValueType)
            {
                case vtNothing:
                case vtEncodedNothing:
                case vtEncodedUndefined:
                    break;
                case vtInteger:
                    this.Value.VInteger = Convert.ToInt32(Value, CultureInfo.InvariantCulture);
                    break;
                case vtDouble:
                    this.Value.VDouble = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
                    break;
                case vtDate:
                    this.Value.VDate = Convert.ToDateTime(Value, CultureInfo.InvariantCulture);
                    break;
                case vtBoolean:
                    this.Value.VBoolean = Convert.ToBoolean(Value, CultureInfo.InvariantCulture) ? WordBool.True : WordBool.False;
                    break;
                default:
                    this.Value.VStrOrEncoded = Convert.ToString(Value, CultureInfo.InvariantCulture);
                    break;
            }
        }

        // The value as the type reads it; null for Nothing and Undefined.
        object Boxed
        {
            get
            {
                switch (ValueType)
                {
                    case vtNothing:
                    case vtEncodedNothing:
                    case vtEncodedUndefined:
                        return null;
                    case vtInteger:
                        return Value.VInteger;
                    case vtDouble:
                        return Value.VDouble;
                    case vtDate:
                        return (DateTime)Value.VDate;
                    case vtBoolean:
                        return Value.VBoolean != WordBool.False;
                    default:
                        return Value.VStrOrEncoded;
                }
            }
        }

        /// <summary>Whether the value was entered (locked), not computed by the engine.</summary>
        public bool ValueLocked
        {
            get { return Value.Locked != 0; }
            set { Value.Locked = value ? 1 : 0; }
        }

        public string AsString
        {
            get { object V = Boxed; return V is DateTime ? ((DateTime)V).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(V, CultureInfo.InvariantCulture) ?? ""; }
            set { ValueType = vtString; Value.VStrOrEncoded = value ?? ""; }
        }

        /// <summary>The value as text in the engine's encoded form (a list "[…]" as it is).</summary>
        public string AsEncoded
        {
            get { return AsString; }
            set { ValueType = vtEncoded; Value.VStrOrEncoded = value ?? ""; }
        }

        public int AsInteger
        {
            get { return Convert.ToInt32(Boxed, CultureInfo.InvariantCulture); }
            set { ValueType = vtInteger; Value.VInteger = value; }
        }

        /// <summary>The value as an integer; Default when it is Nothing or no number.</summary>
        public int AsIntegerDefault(int Default)
        {
            try
            {
                object V = Boxed;
                return V == null ? Default : Convert.ToInt32(V, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return Default;
            }
        }

        public bool AsBoolean
        {
            get { return Convert.ToBoolean(Boxed, CultureInfo.InvariantCulture); }
            set { ValueType = vtBoolean; Value.VBoolean = value ? WordBool.True : WordBool.False; }
        }

        public double AsDouble
        {
            get { return Convert.ToDouble(Boxed, CultureInfo.InvariantCulture); }
            set { ValueType = vtDouble; Value.VDouble = value; }
        }

        /// <summary>The value as a currency amount (rounded to four decimals).</summary>
        public double AsCurrency
        {
            get { return Math.Round(AsDouble, 4); }
        }

        /// <summary>The value as a date: a date value, a day number, or an encoded date ("&lt;&lt;yyyy-mm-dd&gt;&gt;"); 0 when it is none.</summary>
        public TDateTime AsDate
        {
            get
            {
                object V = Boxed;
                if (V is DateTime)
                    return (DateTime)V;
                if (V is string)
                {
                    DateTime? D = Cyvevia.Engines.Delf.Base.DelfFormatting.DcDateStrFormatToDate(Cyvevia.Engines.Delf.Base.EncodedParser.RemoveDateAndSsnSyntax((string)V));
                    return D.HasValue ? D.Value.ToOADate() : 0;
                }
                return V == null ? 0 : Convert.ToDouble(V, CultureInfo.InvariantCulture);
            }
        }

        public void SetAsNothing()
        {
            ValueType = vtEncodedNothing;
        }

        public void SetAsUndefined()
        {
            ValueType = vtEncodedUndefined;
        }

        /// <summary>Gives the parameter a storage path of its own (empty), which the caller fills.</summary>
        public void InitStoragePath()
        {
            StoragePath = new TStoragePathObj();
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
