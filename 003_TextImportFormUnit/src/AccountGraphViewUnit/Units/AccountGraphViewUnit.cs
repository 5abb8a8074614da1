/*
 * Declares three resource key strings for the captions of an account series, an accumulated series
 * and a balance series. The static constructor calls pd, whose body is empty, once before any
 * member of the class is first used.
 */
using Borland.Delphi;
using Borland.Vcl;
using AMPeriodValueUnit;
using FinancialYearsManagerUnit;
using GraphUtilityTypesUnit;
using GraphDataCarrierBaseUnit;

namespace AccountGraphViewUnit.Units {
  public sealed class AccountGraphViewUnit {
    /// <summary>
    /// Each key is the unit name, a colon and the constant's own name, as in
    /// AccountGraphViewUnit:AccountSerieCaption.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string AccountSerieCaption = "AccountGraphViewUnit:AccountSerieCaption";
    [TResourceKeyStringAttribute]
    public const string AccumulatedSerieCaption = "AccountGraphViewUnit:AccumulatedSerieCaption";
    [TResourceKeyStringAttribute]
    public const string BalanceSerieCaption = "AccountGraphViewUnit:BalanceSerieCaption";

    static AccountGraphViewUnit() {
      pd();
    }

    public static void pd() {
    }

    private class UnitTypes {

      //TArrayOfString
      private string[] TArrayOfString;
      //TAccountGraphViewerContainer
      private TAccountGraphViewerContainer TAccountGraphViewerContainer;

    }

  }
}
