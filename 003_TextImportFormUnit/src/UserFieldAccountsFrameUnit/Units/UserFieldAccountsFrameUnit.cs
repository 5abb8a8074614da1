/*
 * Registers a new TAccountFieldAddressFactory with the shared TCyveviaAddressManager instance when
 * the class is first used, and Finalization unregisters the factory under the key "AFA". The
 * static constructor first passes Finalization as a _FinalizeHandler to
 * Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75 and then calls ph, which does the
 * registration. Eight resource key constants each join the unit name and their own name with a
 * colon. The TGetAccountInfo delegate takes a storage unit and returns an accounts manager and a
 * chart of accounts through its ref parameters.
 */
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

using Borland.Vcl;
using AccountsManagerUIInterfaceUnit;
using FinancialYearsManagerUnit;
using LabeledLine;
using CyveviaAddressFactoryUnit;
using CyveviaAddressInterfaceUnit;
using CYVEVIADateUnit;
using PelviZo;
using CyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using SelectAccountsFormUnit;
using SelectAccountsFrameUnit;
using DataProviderItemInterfaceUnit;
using LoopIteratorInterfaceUnit;
using LoopIteratorStackUnit;
using ProviderDefaultListUnit;
using UserFieldManagerUnit;
using UserFieldUnit;
using CyveviaAddressManagerUnit;
using NjXMLFieldFormatManagerUnit;

namespace UserFieldAccountsFrameUnit.Units {
  public sealed class UserFieldAccountsFrameUnit {
    /// <summary>
    /// Each of the eight keys follows the same pattern, such as
    /// UserFieldAccountsFrameUnit:cIntervalsStr.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string cAccountsConnectedStr = "UserFieldAccountsFrameUnit:cAccountsConnectedStr";
    [TResourceKeyStringAttribute]
    public const string cIntervalsStr = "UserFieldAccountsFrameUnit:cIntervalsStr";
    [TResourceKeyStringAttribute]
    public const string cClosingStr = "UserFieldAccountsFrameUnit:cClosingStr";
    [TResourceKeyStringAttribute]
    public const string cOpeningStr = "UserFieldAccountsFrameUnit:cOpeningStr";
    [TResourceKeyStringAttribute]
    public const string cValuesThisYearStr = "UserFieldAccountsFrameUnit:cValuesThisYearStr";
    [TResourceKeyStringAttribute]
    public const string cValuesPrevYearStr = "UserFieldAccountsFrameUnit:cValuesPrevYearStr";
    [TResourceKeyStringAttribute]
    public const string cValuesOtherYearStr = "UserFieldAccountsFrameUnit:cValuesOtherYearStr";
    [TResourceKeyStringAttribute]
    public const string cValuesChangeSignStr = "UserFieldAccountsFrameUnit:cValuesChangeSignStr";

    static UserFieldAccountsFrameUnit() {
      // Finalization is only handed over here, not called, and this happens before ph registers
      // the factory.
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi.Units._FinalizeHandler(Finalization));
      ph();
    }

    //procedure Finalization;
    public static void Finalization() {
      // Removal goes by the key "AFA", while ph adds a factory object, so the two calls pair up
      // only when TAccountFieldAddressFactory is the factory known by that key.
      TCyveviaAddressManager.GetInstance().UnregisterAddressFactory("AFA");
    }

    public static void ph() {
      // Each call builds a new factory. Because ph is public, any call beyond the one from the
      // static constructor hands the manager another factory instance.
      TCyveviaAddressManager.GetInstance().RegisterAddressFactory(new TAccountFieldAddressFactory());
    }

    private class UnitTypes {

      //TGetAccountInfo
      private TGetAccountInfo TGetAccountInfo;
      //TUserFieldAccountsFrame
      private TUserFieldAccountsFrame TUserFieldAccountsFrame;
      //TAccountFieldItem
      private TAccountFieldItem TAccountFieldItem;
      //TAccountFieldAddressFactory
      private TAccountFieldAddressFactory TAccountFieldAddressFactory;
      //TAccountFieldAddress
      private TAccountFieldAddress TAccountFieldAddress;
      //TAccountFieldDataProviderItem
      private TAccountFieldDataProviderItem TAccountFieldDataProviderItem;

    }

  }
}

namespace UserFieldAccountsFrameUnit {
    //TGetAccountInfo = procedure(aStorageUnit: PelviZo.TMEPStorageUnit; var aAM: IAccountsManager; var aCOA: IChartOfAccounts) of object;
    [TUnitNameAttribute("UserFieldAccountsFrameUnit")]
    public delegate void TGetAccountInfo(TMEPStorageUnit aStorageUnit, ref IAccountsManager aAM, ref IChartOfAccounts aCOA);
} // UserFieldAccountsFrameUnit
