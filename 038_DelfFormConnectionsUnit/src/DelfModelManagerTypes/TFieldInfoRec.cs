using System;
using Borland.Delphi;

namespace DelfModelManagerTypes
{
    /// <summary>How a field shows its number (packed in one byte in the attribute file: 1, 2, 4, 8, 16, 32).</summary>
    [Flags]
    [TUnitName("DelfModelManagerTypes")]
    public enum TFieldStyles
    {
        fsPositiveOnly = 1,
        fsNoZero = 2,
        fsNoThousand = 4,
        fsSummation = 8,
        fsShowDec = 16,
        fsAlignOpposit = 32
    }

    /// <summary>
    /// What the form model manager knows of a field of a Delf form: where it stands (form, page,
    /// field number, attribute number), its SRU code, its visibility and enable formulas, its type,
    /// number format and style, and its endless section.
    /// </summary>
    [TUnitName("DelfModelManagerTypes")]
    public struct TFieldInfoRec
    {
        public string FormName;
        public string PageName;
        public ushort PageNo;
        public int SruCode;
        public int AttributeNumber;
        public uint ZeroAddress;
        public uint VisibleAddress;
        public bool VisibleFormula;
        public uint EnableAddress;
        public bool EnableFormula;
        public uint TypeTag;
        /// <summary>The field's name as a short string (length byte, then the characters).</summary>
        public byte[] FieldName;
        public ushort FieldNo;
        public int Decimals;
        public bool ShowMaxDecIfAnyDecimals;
        public int Length;
        public int DateRule;
        public TFieldStyles Style;
        public bool IsEndless;
        public string EndlessName;
        public byte ModuleNo;
        public bool IsDc;
        public int LineSpacing;
        public string FieldLongIdent;
        public string ToggleTrue;
        public string ToggleFalse;
        public string TemplateName;

        /// <summary>Makes the record's short string (an empty field name).</summary>
        public void __Initialize__()
        {
            FieldName = new byte[256];
        }

        /// <summary>Gives a copied record a field name of its own (a record is copied by value, its short string with it).</summary>
        public void jx()
        {
            FieldName = FieldName == null ? new byte[256] : (byte[])FieldName.Clone();
        }
    }
}
