/*
 * Sorts bookmark actions case-insensitively by id, then by their bookmark's node id. It also
 * declares a page-break query, a yes/no callback that receives a word processor model, and a
 * hidden view that returns a list of strings and can be closed.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BookmarkActionsFactoryUnit.Units;
namespace BookmarkManagerBaseUnit.Units
{
    public sealed class BookmarkManagerBaseUnit
    {
        /// <summary>
        /// Comparer over untyped items. Both items must be TBookmarkAction, or the casts throw. The
        /// sign of the result follows AnsiCompareText.
        /// </summary>
        internal static int CompareBookmarkAction(object Item1, object Item2)
        {
            int result;
            TBookmarkAction action1 = (TBookmarkAction)Item1;
            TBookmarkAction action2 = (TBookmarkAction)Item2;
            result = Borland.Vcl.Units.SysUtils.AnsiCompareText(action1.FId, action2.FId);
            // When the ids are equal, the bookmarks' node ids break the tie. For example, two
            // actions with id "copy" and "Copy" are then ordered by node id.
            if (result == 0)
            {
                result = Borland.Vcl.Units.SysUtils.AnsiCompareText(action1.FBookmark.FNodeBookmarkId, action2.FBookmark.FNodeBookmarkId);
            }
            return result;
        }
    }
}
namespace SelectWordprocessorModelFormUnit.Units
{
}
namespace WordProcessorReportUnit.Units
{
}
namespace BookmarkManagerBaseUnit
{
    [Borland.Delphi.TUnitName("BookmarkManagerBaseUnit")]
    public interface IPageBreakCommand
    {
        bool GetRemovePageBreak();
    }
}
namespace SelectWordprocessorModelFormUnit
{
    [Borland.Delphi.TUnitName("SelectWordprocessorModelFormUnit")]
    public /* event type */ delegate bool TOkToAddWPDocumentEvent(WordProcessorModelUnit.TWordProcessorModel aModel);
}
namespace WPViewUnit
{
    [Borland.Delphi.TUnitName("WPViewUnit")]
    [Guid("CBB1C37C-93ED-4879-A4CA-8E9FB61237EB")]
    public interface IWpHiddenView
    {
        List<string> GetWpPagesAsEmf();
        void Close();
    }
}
