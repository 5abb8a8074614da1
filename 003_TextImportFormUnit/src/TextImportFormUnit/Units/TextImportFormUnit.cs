/*
 * The static constructor fills two parallel lookup tables of 13 entries, one entry per member of
 * TImportColumnKind in declaration order, and then calls pg, whose body is empty. One table flags
 * the amount columns, and the other gives the year offset of each amount column.
 */
using Borland.Delphi;

using AccountsManagerInterfaceUnit;
using AccountsManagerUIInterfaceUnit;
using CyveviaAddressInterfaceUnit;
using CYVEVIADateUnit;
using CYVEVIAMessagesUnit;
using PelviZo;
using ProgressDialog;
using HelpSystemUnit;
using ScreenCursorStackUnit;
using SeparatedStringList;

namespace TextImportFormUnit.Units {
  public sealed class TextImportFormUnit {
    /// <summary>
    /// The first three entries are false and the last ten are true, matching the three non-amount
    /// kinds followed by the ten amount kinds.
    /// </summary>
    internal static readonly bool[] ImportColumnIsAmount;
    internal static readonly int[] ImportColumnYearIndex;

    static TextImportFormUnit() {
      ImportColumnIsAmount = new bool[] {false, false, false, true, true, true, true, true, true, true, true, true, true};
      // The value -1 appears exactly where ImportColumnIsAmount is false. Read by enum position,
      // icAmountThisYear at 3 maps to 0 and icAmountPreviousYear9 at 12 maps to 9.
      ImportColumnYearIndex = new int[] {-1, -1, -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9};
      pg();
    }

    public static void pg() {
    }

    private class UnitTypes {

      //TImportColumnKind
      private TImportColumnKind TImportColumnKind;
      //TImportColumn
      private TImportColumn TImportColumn;
      //TImportColumnMenuItem
      private TImportColumnMenuItem TImportColumnMenuItem;
      //TTextImportForm
      private TTextImportForm TTextImportForm;
      //ETextImportException
      private ETextImportException ETextImportException;

    }

  }
}

namespace TextImportFormUnit {
    [TUnitNameAttribute("TextImportFormUnit")]
    public enum TImportColumnKind : byte {
      /// <summary>
      /// Stored as a byte, so the members take ordinals 0 to 12, and icAmountPreviousYearN sits at
      /// ordinal 3 + N.
      /// </summary>
      icNoImport, icAccountNo, icAccountName, icAmountThisYear, icAmountPreviousYear1, icAmountPreviousYear2, icAmountPreviousYear3, icAmountPreviousYear4, icAmountPreviousYear5, icAmountPreviousYear6, icAmountPreviousYear7, icAmountPreviousYear8, icAmountPreviousYear9
    }
} // TextImportFormUnit
