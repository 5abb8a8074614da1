using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using CtlSru;
using CyveviaSystemUtils;
using DelfModelManagerTypes;

namespace Attrarr
{
    public partial class TArrFieldInfo
    {
        /// <summary>The class reference of TArrFieldInfo.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ff : __na21253d601aa31a4612b438b
        {
            public static readonly ff Instance = new ff();

            public ff()
            {
                FInstanceTypeHandle = typeof(TArrFieldInfo).TypeHandle;
            }
        }

        /// <summary>Reads one attribute record from FFS, field by field as WriteRec writes them.</summary>
        internal TFieldInfoObj ReadRec()
        {
            TFieldInfoRec R = default(TFieldInfoRec);
            R.__Initialize__();
            R.FormName = ReadString();
            R.PageName = ReadString();
            FFS.ReadBuffer(ref R.PageNo, 2);
            FFS.ReadBuffer(ref R.SruCode, 4);
            FFS.ReadBuffer(ref R.AttributeNumber, 4);
            FFS.ReadBuffer(ref R.ZeroAddress, 4);
            FFS.ReadBuffer(ref R.VisibleAddress, 4);
            FFS.ReadBuffer(ref R.VisibleFormula, 1);
            FFS.ReadBuffer(ref R.EnableAddress, 4);
            FFS.ReadBuffer(ref R.EnableFormula, 1);
            FFS.ReadBuffer(ref R.TypeTag, 4);
            Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref R.FieldName, 255, ReadString());
            FFS.ReadBuffer(ref R.FieldNo, 2);
            FFS.ReadBuffer(ref R.Decimals, 4);
            FFS.ReadBuffer(ref R.ShowMaxDecIfAnyDecimals, 1);
            FFS.ReadBuffer(ref R.Length, 4);
            FFS.ReadBuffer(ref R.DateRule, 4);
            byte Z = 0;
            FFS.ReadBuffer(ref Z);
            R.Style = (TFieldStyles)Z;
            FFS.ReadBuffer(ref R.IsEndless, 1);
            R.EndlessName = ReadString();
            FFS.ReadBuffer(ref R.ModuleNo, 1);
            FFS.ReadBuffer(ref R.IsDc, 1);
            FFS.ReadBuffer(ref R.LineSpacing, 4);
            R.FieldLongIdent = ReadString();
            R.ToggleTrue = ReadString();
            R.ToggleFalse = ReadString();
            R.TemplateName = ReadString();
            return new TFieldInfoObj(R);
        }

        /// <summary>
        /// Finds the field FieldNo of the page (a "sidN" name) of the form in the records read and
        /// copies it into FieldInfo; its attribute number, or -1 (FieldInfo as it was) when the form
        /// holds no such field. Each lookup is written to the debug file when debug output is on.
        /// </summary>
        internal int GetAttributeFromField(ShortString FormId, ShortString PageName, ushort FieldNo, ref TFieldInfoRec FieldInfo, ref Text DebugHandle)
        {
            string Form = Borland.Delphi.Units.System.__n433a4fb8f6cf7cb9320e9275(FormId.Data);
            string Page = Borland.Delphi.Units.System.__n433a4fb8f6cf7cb9320e9275(PageName.Data);
            for (int I = 0; I < FArrInfoList.Count; I++)
            {
                TFieldInfoRec R = FArrInfoList.GetFieldInfo(I);
                if (Attrarr.Units.Attrarr.Formcomp(FormId, TArrInfoList.Key(R.FormName)) == 0
                    && string.Equals(R.PageName, Page, StringComparison.OrdinalIgnoreCase) && R.FieldNo == FieldNo)
                {
                    R.jx();
                    FieldInfo = R;
                    if (Attrarr.Units.Attrarr.DebugOutPut && DebugHandle != null && DebugHandle.Writer != null)
                        DebugHandle.WriteWideString(Form + "\t" + Page + "\t" + FieldNo + "\t" + R.AttributeNumber, 0).WriteLn();
                    return R.AttributeNumber;
                }
            }
            return -1;
        }
    }

    /// <summary>A field's record in the attribute list.</summary>
    public partial class TFieldInfoObj
    {
        public TFieldInfoRec FieldInfo;

        public TFieldInfoObj(TFieldInfoRec aFieldInfo)
        {
            FieldInfo = aFieldInfo;
        }
    }

    /// <summary>The fields of the attribute file, kept in the order of their forms (Formcomp on the upper-cased form names), as FormExist searches them.</summary>
    public partial class TArrInfoList
    {
        public override int Compare(object Item1, object Item2)
        {
            return Attrarr.Units.Attrarr.Formcomp(Key(((TFieldInfoObj)Item1).FieldInfo.FormName), Key(((TFieldInfoObj)Item2).FieldInfo.FormName));
        }

        /// <summary>The form name as the list compares it: trimmed and upper-cased, as a short string.</summary>
        internal static ShortString Key(string FormName)
        {
            ShortString Result;
            Result.Data = new byte[256];
            Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result.Data, 255, Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.Trim(FormName ?? "")));
            return Result;
        }

        /// <summary>A copy of the record at Index (the caller gives it its own field name with jx).</summary>
        public TFieldInfoRec GetFieldInfo(int Index)
        {
            return ((TFieldInfoObj)get_Items(Index)).FieldInfo;
        }
    }

    /// <summary>A field of the SRU export list, held in a string list by its SRU code (GetSRUList).</summary>
    public partial class TSRUInfoClass
    {
        public TSRUInfoRec SRUInfo;

        public void Dispose()
        {
        }
    }
}
