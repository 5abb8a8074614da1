/*
 * This unit class goes with TSelectAccountsFrame and TSelectAccountsComponent. Its static
 * constructor runs of once, before the class is first used, and of has an empty body.
 */
using Borland.Delphi;
using Borland.Vcl;

using AccountsManagerInterfaceUnit;
using AccountsManagerUIInterfaceUnit;
using CYVEVIAMessagesUnit;


namespace SelectAccountsFrameUnit.Units {
  public sealed class SelectAccountsFrameUnit {
    static SelectAccountsFrameUnit() {
      of();
    }

    public static void of() {
    }

    private class UnitTypes {

      //TSelectAccountsFrame
      private TSelectAccountsFrame TSelectAccountsFrame;
      //TSelectAccountsComponent
      private TSelectAccountsComponent TSelectAccountsComponent;

    }

  }
}
