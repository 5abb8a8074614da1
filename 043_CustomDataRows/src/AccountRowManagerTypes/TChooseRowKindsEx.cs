namespace AccountRowManagerTypes
{
    /// <summary>The kinds of rows a row chooser shows or lets the user choose (AttributeTreeFrameUnit.cs, which is out, repeats it).</summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("AccountRowManagerTypes")]
    public enum TChooseRowKindsEx : byte
    {
        rkeSumRow = 1,
        rkeRoundRow = 2,
        rkeSplitRow = 4,
        rkeSplitAccountRow = 8,
        rkeAccountRow = 16,
    }

    /// <summary>How a row chooser lets the user choose several rows (msCheckBoxSelection: a check box each).</summary>
    [Borland.Delphi.TUnitName("AccountRowManagerTypes")]
    public enum TChooseRowMultiSelection : byte
    {
        msCheckBoxSelection
    }
}

namespace UserFieldRowManagerFrameUnit
{
    /// <summary>Gives the row managers (balance sheet, income statement ...) of the storage unit (AttributeTreeFrameUnit.cs, which is out, repeats it).</summary>
    [Borland.Delphi.TUnitName("UserFieldRowManagerFrameUnit")]
    public delegate void TGetRowManagerInfo(PelviZo.TMEPStorageUnit aStorageUnit, ref CustomVisualRows.TCustomVisualRowManager[] aRowManagers);
}
