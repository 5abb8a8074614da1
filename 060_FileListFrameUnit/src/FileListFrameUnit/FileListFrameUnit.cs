/*
 * Sorts rows of a file list view: ListViewSort is a comparison callback that receives two items
 * and a TSortData object in its Data argument, picks the text to compare from the column that
 * object names, and returns a negative, zero or positive order. The date column has its own path,
 * which may rewrite locale-formatted dates into sortable year-first text before comparing. Other
 * columns can defer to a per-column comparison delegate or fall back to a plain text compare. The
 * static constructor forces the listed dependency units to initialize first.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace FileListFrameUnit
{
    /// <summary>
    /// Four image states for a file entry, stored in a single byte.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("FileListFrameUnit")]
    public enum TFileInfoImageState : byte {
        fiisLocked = 0,
        fiisGreyLocked = 1,
        fiisNotLocked = 2,
        fiisInUse = 3
    }

    /// <summary>
    /// Callback shape for building a TFileInfo from a path and the search record found for it.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("FileListFrameUnit")]
    public delegate TFileInfo TOnCreateFileInfoEvent(string Path, Borland.Vcl.TSearchRec SearchRec);
}

namespace FileListFrameUnit.Units
{
    public sealed class FileListFrameUnit
    {
        /// <summary>
        /// Data is cast to TSortData, which supplies the column id, the direction and an optional
        /// column object. The direction flip at the end applies to every branch, including the null
        /// cases, so in a descending sort null items move to the front.
        /// </summary>
        internal static int ListViewSort(Borland.Vcl.TListItem Item1, Borland.Vcl.TListItem Item2, [Borland.Vcl.Variant] object Data)
        {
            int Result;
            bool IsDateColumn;
            bool ReformatDates;
            TFileListFrame.TSortData SortData = ((TFileListFrame.TSortData)(Data));
            // A null item sorts after a non-null one (Item1 null gives 1, Item2 null gives -1),
            // two nulls are equal, and no column text is read in this branch.
            if(((object)(Item1)==(object)(null)) || ((object)(Item2)==(object)(null)))
            {
                if(((object)(Item1)==(object)(null)) && ((object)(Item2)==(object)(null)))
                    Result = 0;
                else if(((object)(Item1)==(object)(null)))
                    Result = 1;
                else
                    Result = -1;
            }
            else
            {
                string ItemText1 = default(string);
                string ItemText2 = default(string);
                // Column 0 is the caption; a column n above 0 maps to SubItems index n-1, so
                // ColumnId 3 reads the third sub-item.
                if((SortData.ColumnId==0))
                {
                    ItemText1 = Item1.Caption;
                    ItemText2 = Item2.Caption;
                }
                else
                {
                    ItemText1 = Item1.SubItems.get_Strings(SortData.ColumnId-1);
                    ItemText2 = Item2.SubItems.get_Strings(SortData.ColumnId-1);
                }
                // Column 3 is always treated as a date column, and its comparison is reversed
                // before the direction flip, so with AscendingSort true the later date comes
                // first.
                IsDateColumn = SortData.ColumnId == 3;
                if(IsDateColumn)
                {
                    int DateFormatFlag;
                    // Dates already sort correctly as text when ShortDateFormat starts with YYYY,
                    // has M no later than D, and contains both MM and DD. For example,
                    // 'yyyy/MM/dd' keeps the text as it is, while 'dd.MM.yyyy' fails the first
                    // test and sets the flag to 1. AnsiPos returns 0 when a letter is absent, but
                    // the MM and DD tests reject such formats anyway.
                    if((Borland.Vcl.Units.StrUtils.AnsiStartsText("YYYY", Borland.Vcl.Units.SysUtils.ShortDateFormat)) && ((Borland.Vcl.Units.SysUtils.AnsiPos("M", Borland.Vcl.Units.SysUtils.AnsiUpperCase(Borland.Vcl.Units.SysUtils.ShortDateFormat)))<=(Borland.Vcl.Units.SysUtils.AnsiPos("D", Borland.Vcl.Units.SysUtils.AnsiUpperCase(Borland.Vcl.Units.SysUtils.ShortDateFormat)))) && (Borland.Vcl.Units.StrUtils.AnsiContainsText(Borland.Vcl.Units.SysUtils.ShortDateFormat, "MM")) && (Borland.Vcl.Units.StrUtils.AnsiContainsText(Borland.Vcl.Units.SysUtils.ShortDateFormat, "DD")))
                        DateFormatFlag = 0;
                    else
                        DateFormatFlag = 1;
                    ReformatDates = DateFormatFlag != 0;
                    if(ReformatDates)
                    {
                        Borland.Delphi.TDateTime TempDateTime = default(Borland.Delphi.TDateTime);
                        // Text that fails to parse is left unchanged and compared as it is. With
                        // 'dd.MM.yyyy', '31.12.2020' becomes '2020-12-31', which orders correctly
                        // as plain text.
                        if(Borland.Vcl.Units.SysUtils.TryStrToDate(ItemText1, out TempDateTime))
                        {
                            ItemText1 = Borland.Vcl.Units.SysUtils.FormatDateTime("yyyy-mm-dd", TempDateTime);
                        }
                        if(Borland.Vcl.Units.SysUtils.TryStrToDate(ItemText2, out TempDateTime))
                        {
                            ItemText2 = Borland.Vcl.Units.SysUtils.FormatDateTime("yyyy-mm-dd", TempDateTime);
                        }
                    }
                    // Negated comparison: '2021-01-05' against '2020-12-31' compares greater, so
                    // Result becomes negative and the newer date sorts first.
                    Result = -Borland.Vcl.Units.SysUtils.AnsiCompareText(ItemText1, ItemText2);
                }
                else if(SortData.UseFileListColumn && SortData.FileListColumn.SortColumnProc != null)
                {
                    // The column's own SortColumnProc decides only when UseFileListColumn is set
                    // and the delegate is assigned; because of short-circuit evaluation,
                    // FileListColumn is not read when the flag is false.
                    Result = SortData.FileListColumn.SortColumnProc(ItemText1, ItemText2);
                }
                else
                {
                    // Default path: a case-insensitive, locale-aware text comparison.
                    Result = Borland.Vcl.Units.SysUtils.AnsiCompareText(ItemText1, ItemText2);
                }
            }
            // Descending sorts negate whatever result the branches above produced.
            if(!SortData.AscendingSort)
                Result = -(Result);
            return Result;
        }

        #region initialization and finalization
        /// <summary>
        /// Forces each listed unit's static constructor to run, in the written order, before
        /// InitializeUnit is called.
        /// </summary>
        static FileListFrameUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FileListFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FileListFrameHelpClasses.Units.FileListFrameHelpClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageTypes.Units.StorageTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DateUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageManagerUnit.Units.StorageManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageStrings.Units.StorageStrings).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScreenCursorStackUnit.Units.ScreenCursorStackUnit).TypeHandle);
            InitializeUnit();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Empty, so calling it has no effect.
        /// </summary>
        public static void InitializeUnit()
        {
        }
        #endregion
    }

}
