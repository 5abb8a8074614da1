/*
 * The static constructor calls pf exactly once, the first time the class is touched; pf has an
 * empty body.
 */
using Borland.Delphi;
using AccountsManagerInterfaceUnit;
using Borland.Vcl;

namespace PreserveBKJournalInfoUnit.Units {
  public sealed class PreserveBKJournalInfoUnit {
    static PreserveBKJournalInfoUnit() {
      pf();
    }

    public static void pf() {
    }

    private class UnitTypes {

      //TPreserveInfo
      private TPreserveInfo TPreserveInfo;

    }

  }
}
