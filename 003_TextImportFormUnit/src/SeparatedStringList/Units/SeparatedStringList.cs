/*
 * The static constructor calls pe once, before the class is first used; pe has an empty body.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace SeparatedStringList.Units {
  public sealed class SeparatedStringList {
    static SeparatedStringList() {
      pe();
    }

    public static void pe() {
    }

    private class UnitTypes {

      //TSeparatedStringList
      private TSeparatedStringList TSeparatedStringList;

    }

  }
}
