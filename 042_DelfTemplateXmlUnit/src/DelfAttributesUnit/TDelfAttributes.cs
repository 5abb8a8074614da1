using System;
using System.Globalization;
using Borland.Delphi;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;

namespace DelfAttributesUnit
{
    /// <summary>
    /// The values of form attributes in the engine, read and written through their addresses. A
    /// value written here is locked (entered, not computed by the engine).
    /// </summary>
    [TUnitName("DelfAttributesUnit")]
    public static class TDelfAttributes
    {
        /// <summary>The attribute node at Address in the engine; nil when the address names no attribute.</summary>
        internal static Attr FindAttr(IDelfAddress Address)
        {
            Form F = TDelfAddressFactory.GetForm(Address.BinPath);
            int Node = Address.BinPath.Attribute;
            return F != null && Node >= 0 && Node < F.node.Length ? F.node[Node] as Attr : null;
        }

        static Attr GetAttr(IDelfAddress Address, out DomKnow Engine)
        {
            Engine = EngineApi.GetEngine(Address.BinPath.Package);
            Attr A = FindAttr(Address);
            if (A == null)
                throw new InvalidOperationException("Not a Delf attribute: " + Address.BinPath.Package + " " + Address.BinPath.Form + " " + Address.BinPath.Attribute);
            return A;
        }

        static BParam Get(IDelfAddress Address)
        {
            DomKnow Engine;
            Attr A = GetAttr(Address, out Engine);
            BArg Arg = new BArg(Engine, Section.CmdGetData, Address.BinPath.ToMeta());
            A.cmDCBGetData2(Arg);
            return Arg.params_Renamed[Arg.paramLength() - 1];
        }

        static void Set(IDelfAddress Address, Value Value, bool Locked)
        {
            DomKnow Engine;
            Attr A = GetAttr(Address, out Engine);
            A.setValue(Address.BinPath.ToMeta(), Value, Locked);
            Engine.timestamp++;
        }

        static void SetText(IDelfAddress Address, string Text)
        {
            DomKnow Engine;
            Set(Address, GetAttr(Address, out Engine).type.parseValue(Text), true);
        }

        /// <summary>
        /// The kind of values the attribute at Address holds, from its type in the engine: whole numbers (and the
        /// kinds kept as them), decimal numbers (percent, currency and check boxes too), text, dates, personal
        /// numbers, yes/no; akUnknown for any type or an address that is no attribute.
        /// </summary>
        public static TDelfAttributeKind GetKind(IDelfAddress Address)
        {
            Attr A = FindAttr(Address);
            if (A == null)
                return TDelfAttributeKind.akUnknown;
            switch (A.type.TypeNo)
            {
                case Cyvevia.Engines.Delf.Base.Type.TYPE_ONEWAY:
                case Cyvevia.Engines.Delf.Base.Type.TYPE_HIDDEN:
                case Cyvevia.Engines.Delf.Base.Type.TYPE_SEPARATOR:
                case Cyvevia.Engines.Delf.Base.Type.TYPE_INT:
                    return TDelfAttributeKind.akInteger;
                case Cyvevia.Engines.Delf.Base.Type.TYPE_BOOL:
                    return TDelfAttributeKind.akBoolean;
                case Cyvevia.Engines.Delf.Base.Type.TYPE_DOUBLE:
                case Cyvevia.Engines.Delf.Base.Type.TYPE_PERCENT:
                case Cyvevia.Engines.Delf.Base.Type.TYPE_CURRENCY:
                case Cyvevia.Engines.Delf.Base.Type.TYPE_CHECKBOX:
                    return TDelfAttributeKind.akFloat;
                case Cyvevia.Engines.Delf.Base.Type.TYPE_STRING:
                    return TDelfAttributeKind.akString;
                case Cyvevia.Engines.Delf.Base.Type.TYPE_DATE:
                    return TDelfAttributeKind.akDate;
                case Cyvevia.Engines.Delf.Base.Type.TYPE_SSN:
                    return TDelfAttributeKind.akSsn;
                default:
                    return TDelfAttributeKind.akUnknown;
            }
        }

        /// <summary>Whether the attribute holds a value (Nothing included).</summary>
        public static bool HasAttribute(IDelfAddress Address)
        {
            return !Get(Address).value_Renamed.Undefined;
        }

        public static bool IsLocked(IDelfAddress Address)
        {
            return Get(Address).locked != 0;
        }

        public static bool IsNothing(IDelfAddress Address)
        {
            return Get(Address).value_Renamed.Nothing;
        }

        /// <summary>The attribute's value; 0 when it has none.</summary>
        public static int GetIntAttribute(IDelfAddress Address)
        {
            return Get(Address).value_Renamed.Int;
        }

        public static double GetFloatAttribute(IDelfAddress Address)
        {
            return Get(Address).value_Renamed.Double;
        }

        /// <summary>The value in the engine's encoded form (lists "[…]", dates and ssns "&lt;&lt;…&gt;&gt;", "Nothing", "Undefined").</summary>
        public static string GetEncodedAttribute(IDelfAddress Address)
        {
            Value V = Get(Address).value_Renamed;
            return V.Undefined ? "Undefined" : V.Encoded;
        }

        /// <summary>The encoded value, of any type; RemoveDateAndSsnSyntax gives dates and ssns without their brackets.</summary>
        public static string GetAllTypesAttribute(IDelfAddress Address, bool RemoveDateAndSsnSyntax)
        {
            string Result = GetEncodedAttribute(Address);
            return RemoveDateAndSsnSyntax ? EncodedParser.RemoveDateAndSsnSyntax(Result) : Result;
        }

        public static void SetIntAttribute(IDelfAddress Address, int Value)
        {
            Set(Address, new ValueInt(Value), true);
        }

        public static void SetBoolAttribute(IDelfAddress Address, bool Value)
        {
            Set(Address, new ValueInt(Value), true);
        }

        public static void SetFloatAttribute(IDelfAddress Address, double Value)
        {
            Set(Address, new ValueDouble(Value), true);
        }

        public static void SetStringAttribute(IDelfAddress Address, string Value)
        {
            Set(Address, new ValueString(Value), true);
        }

        /// <summary>Sets the value from its encoded text, read as the attribute's type.</summary>
        public static void SetEncodedAttribute(IDelfAddress Address, string Value)
        {
            SetText(Address, Value);
        }

        /// <summary>Sets the value from text of any type (a list "[…]" included), read as the attribute's type.</summary>
        public static void SetAllTypesAttribute(IDelfAddress Address, string Value)
        {
            SetText(Address, Value);
        }

        public static void SetNothing(IDelfAddress Address)
        {
            Set(Address, ValueNothing.valueNothing, true);
        }

        /// <summary>A date attribute's value (kept in the engine as "yyyy-mm-dd").</summary>
        public static void SetDateAttribute(IDelfAddress Address, TDateTime Value)
        {
            Set(Address, new ValueDate(((DateTime)Value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)), true);
        }

        /// <summary>A personal or organisation number attribute's value, as its text.</summary>
        public static void SetSSNAttribute(IDelfAddress Address, string Value)
        {
            Set(Address, new ValueSsn(Value ?? ""), true);
        }

        /// <summary>
        /// The attribute's value as the engine answers it, in a new message (the caller frees it):
        /// its path (a copy of the address's) and one parameter with the value, its type and lock.
        /// </summary>
        public static DelfTypesUnit.TBinMsgArgObj GetData(IDelfAddress Address)
        {
            DomKnow Engine;
            Attr A = GetAttr(Address, out Engine);
            BArg Arg = new BArg(Engine, Section.CmdGetData, Address.BinPath.ToMeta());
            A.cmDCBGetData2(Arg);
            DelfTypesUnit.TBinMsgArgObj Result = new DelfTypesUnit.TBinMsgArgObj();
            DelfEngineCSharpApiInterfaceUnit.TDelfEngineCSharpApiInterface.CSharp_BArg_To_Delphi_BinMsgArgObj(Arg, Result);
            Result.BinPath = Address.BinPath.Clone();
            return Result;
        }

        /// <summary>Locks or unlocks the value the attribute holds.</summary>
        public static void SetLock(IDelfAddress Address, bool Locked)
        {
            Set(Address, Get(Address).value_Renamed, Locked);
        }
    }
}
