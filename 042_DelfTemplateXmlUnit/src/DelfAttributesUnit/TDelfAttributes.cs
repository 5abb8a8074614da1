using System;
using System.Collections.Generic;
using Borland.Delphi;
using DelfAddressUnit;

namespace DelfAttributesUnit
{
    /// <summary>
    /// The attributes of form values, by value path, row and attribute name.
    /// </summary>
    [TUnitName("DelfAttributesUnit")]
    public static class TDelfAttributes
    {
        static readonly Dictionary<Tuple<object, int, string>, object> FValues = new Dictionary<Tuple<object, int, string>, object>();

        static Tuple<object, int, string> Key(IDelfAddress Address)
        {
            return Tuple.Create((object)Address.BinPath, Address.BinPath.Row, Address.AttributeName ?? "");
        }

        public static bool HasAttribute(IDelfAddress Address)
        {
            lock (FValues)
                return FValues.ContainsKey(Key(Address));
        }

        /// <summary>
        /// The attribute's value; 0 when it has none.
        /// </summary>
        public static int GetIntAttribute(IDelfAddress Address)
        {
            object V;
            lock (FValues)
                return FValues.TryGetValue(Key(Address), out V) ? Convert.ToInt32(V) : 0;
        }

        public static void SetIntAttribute(IDelfAddress Address, int Value)
        {
            lock (FValues)
                FValues[Key(Address)] = Value;
        }

        public static void SetBoolAttribute(IDelfAddress Address, bool Value)
        {
            lock (FValues)
                FValues[Key(Address)] = Value;
        }
    }
}
