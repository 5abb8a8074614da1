/*
 * Flag set over TNotDefinedBool values. Each member has its own bit, so several combine in one
 * byte.
 */
using System;

namespace SieImportDlgUnit
{
    [Flags]
    [Borland.Delphi.TUnitName("SieImportDlgUnit")]
    [Borland.Delphi.TSetElementType(typeof(TNotDefinedBool))]
    [Serializable]
    public enum TNotDefinedBoolSet : byte
    {
        ndbNotVisible = 1,
        ndbNotSet = 2,
        ndbNo = 4,
        ndbYes = 8,
    }
}
