/*
 * Shows one account's values as a chart inside a panel: a bar series of per-step values and a line
 * series of their running total. It covers either a whole financial year, step by month, or a
 * single period, step by day. Every input change, through a property, a setter or Init, samples
 * EnoughValues before the change and then calls CheckUpdateNeeded, which rebuilds the chart
 * through UpdateGraph. UpdateGraph first fills in whichever half of the account identity is
 * missing via HoldAccountFromDB, then queries the accounts manager, turns values into strings with
 * UpdateList and builds x-axis labels. It then hands a fresh data carrier to the embedded graph
 * frame. A unique id of -1 and an account id of "" mark those inputs as unset, and these values
 * decide which queries run.
 */
namespace AccountGraphViewUnit
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using AccountsManagerInterfaceUnit;
  using GraphNetFrameComponent;
  using GraphDataCarrierBaseUnit;
  using GraphDotNetImplementationAssembly;
  using GraphUtilityTypesUnit;


  /// <summary>
  /// Panel that hosts a graph frame filling its client area; the frame holds the data carrier that
  /// this class builds and replaces on each update.
  /// </summary>
  [ Borland.Delphi.TUnitNameAttribute("AccountGraphViewUnit") ]
  public class TAccountGraphViewerContainer : TCustomPanel
  {
    /// <summary>
    /// Strings come from the assembly of the unit class, under a base name equal to that assembly's
    /// name; keys such as "AccountGraphViewUnit:AccountSerieCaption" carry the unit name as a
    /// prefix.
    /// </summary>
    private static readonly System.Resources.ResourceManager ResourceStrings = new System.Resources.ResourceManager(typeof(AccountGraphViewUnit.Units.AccountGraphViewUnit).Assembly.GetName().Name, typeof(AccountGraphViewUnit.Units.AccountGraphViewUnit).Assembly);

    private static string LoadResourceString(string Key)
    {
      return ResourceStrings.GetString(Key);
    }

    /// <summary>
    /// Ordinal comparison that treats null as an empty string, so a null field and "" compare
    /// equal; setters use it to decide whether a string really changed.
    /// </summary>
    private static int CompareStrings(string Left, string Right)
    {
      return string.CompareOrdinal(Left ?? "", Right ?? "");
    }

    /// <summary>
    /// Pads only values below 10, so 7 gives "07" and 12 gives "12"; values of 100 or more keep all
    /// their digits.
    /// </summary>
    private static string TwoDigits(int Value)
    {
      string Result;
      {
        if (Value < 10)
        {
          Result = ("0" + Borland.Vcl.Units.SysUtils.IntToStr(Value));
        }
        else
        {
          Result = Borland.Vcl.Units.SysUtils.IntToStr(Value);
        }
      }
      return Result;
    }

    /// <summary>
    /// Source of accounts, balances, financial years and periods; while it is null, EnoughValues is
    /// false and no query runs.
    /// </summary>
    internal AccountsManagerInterfaceUnit.IAccountsManager FAccountsManager;

    /// <summary>
    /// The unique id and the account id name the same account; -1 and "" mean unset, and
    /// HoldAccountFromDB fills one from the other before drawing.
    /// </summary>
    internal int FAccountUniqueId;

    internal string FAccountId;

    /// <summary>
    /// When year and period are both -1 there is no time range; a period other than -1 wins in
    /// UpdateGraph, otherwise the whole financial year is drawn.
    /// </summary>
    internal int FFinancialYearUniqueId;

    internal int FPeriodUniqueId;

    internal string FGraphCaption;

    /// <summary>
    /// When true, the accumulated series is passed through ItemsInPeriodValuesAddBy with the amount
    /// from GetIb, the line takes the balance caption and the chart uses dual right and left Y
    /// axes.
    /// </summary>
    internal bool FAccumulatedValueFromIB;

    /// <summary>
    /// Child frame created in the constructor; the carrier assigned to it is freed here on the next
    /// update and in Destroy.
    /// </summary>
    internal GraphNetFrameComponent.TGraphNetFrameComponent FAccountGraphFrame;

    /// <summary>
    /// Each setter below keeps one pattern: it does nothing when the value is unchanged, samples
    /// EnoughValues before assigning, then lets CheckUpdateNeeded compare that with the state after
    /// the change.
    /// </summary>
    internal void SetAccountsManager([ In ] AccountsManagerInterfaceUnit.IAccountsManager Value)
    {
      if (FAccountsManager != Value)
      {
        bool PreChange_EnoughValues = EnoughValues();
        FAccountsManager = Value;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    internal void SetAccountUniqueId([ In ] int Value)
    {
      if (FAccountUniqueId != Value)
      {
        bool PreChange_EnoughValues = EnoughValues();
        FAccountUniqueId = Value;
        // Clearing the id makes HoldAccountFromDB look it up again from the new unique id rather
        // than keep the id of the previous account.
        FAccountId = "";
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    internal void SetFinancialYearUniqueId([ In ] int Value)
    {
      if (FFinancialYearUniqueId != Value)
      {
        bool PreChange_EnoughValues = EnoughValues();
        FFinancialYearUniqueId = Value;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    internal void SetGraphCaption([ In ] string Value)
    {
      if ((CompareStrings(FGraphCaption, Value) != 0))
      {
        bool PreChange_EnoughValues = EnoughValues();
        FGraphCaption = Value;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    internal void SetPeriodUniqueId([ In ] int Value)
    {
      if (FPeriodUniqueId != Value)
      {
        bool PreChange_EnoughValues = EnoughValues();
        FPeriodUniqueId = Value;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    /// <summary>
    /// Redraws when the inputs are sufficient now, or when they just stopped being sufficient; in
    /// the second case UpdateGraph runs no query and installs an empty carrier, which clears the
    /// old chart. Nothing happens only when the inputs were insufficient before and still are.
    /// </summary>
    internal void CheckUpdateNeeded(bool PreChange_EnoughValues)
    {
      if ((PreChange_EnoughValues != EnoughValues() || EnoughValues()))
      {
        UpdateGraph();
      }
    }

    internal void UpdateGraph()
    {
      GraphDotNetImplementationAssembly.GraphDataCarrier GraphDGraphData;
      Borland.Vcl.TStringList TempAccountList;
      string[] tempValueList1;
      AMPeriodValueUnit.IPeriodValues tempPeriodValueList;
      AMPeriodValueUnit.IPeriodValues tempAccumulatedValueList;
      AccountsManagerInterfaceUnit.IFinancialYear tempFinancialYear;
      AccountsManagerInterfaceUnit.IPeriod tempPeriod;
      string tempStringList1;
      string tempString1;
      string tempString2;
      if (EnoughValues())
      {
        // Resolves the missing half of the account identity first, so an account set only by
        // unique id gets its id here; if that lookup finds no single match the id stays "" and the
        // check below leaves the chart blank.
        HoldAccountFromDB();
      }
      // A new carrier is built on every call, even when nothing is drawn, so the frame only ever
      // shows what this call produced.
      GraphDGraphData = new GraphDotNetImplementationAssembly.GraphDataCarrier();
      tempValueList1 = null;
      tempStringList1 = null;
      {
        if ((EnoughValues() && CompareStrings(FAccountId, "") != 0))
        {
          tempStringList1 = LoadResourceString("AccountGraphViewUnit:AccountSerieCaption");
          // The account id goes into the caption template through Format, so the bar series
          // caption names the account.
          object[] TempObjectArray0 = { AccountId };
          tempString1 = Borland.Vcl.Units.SysUtils.Format(tempStringList1, TempObjectArray0);
          tempString2 = (FAccumulatedValueFromIB ? LoadResourceString("AccountGraphViewUnit:BalanceSerieCaption") : LoadResourceString("AccountGraphViewUnit:AccumulatedSerieCaption"));
          // A period of -1 means the whole financial year: monthly sums for this one account as
          // bars, and their running total as a line.
          if ((PeriodUniqueId == -1))
          {
            tempFinancialYear = GetFinancialYear(FFinancialYearUniqueId);
            TempAccountList = new Borland.Vcl.TStringList();
            TempAccountList.Add(FAccountId);
            // The single-item list lets the routine that sums for a list of accounts serve one
            // account.
            tempPeriodValueList = AMPeriodValueUnit.TCalcPeriodValues.SumPeriodValuesForEachAccount(FAccountsManager, TempAccountList, tempFinancialYear.GetBeginDate(), tempFinancialYear.GetEndDate());
            tempAccumulatedValueList = AMPeriodValueUnit.TCalcPeriodValues.GetAccumulatedValues(tempPeriodValueList);
            if (FAccumulatedValueFromIB)
            {
              tempAccumulatedValueList = AMPeriodValueUnit.TCalcPeriodValues.ItemsInPeriodValuesAddBy(tempAccumulatedValueList, GetIb());
            }
            tempValueList1 = UpdateList(tempPeriodValueList);
            GraphDGraphData.SetDataSerieWithStrings(tempString1, "", tempValueList1, TGraphStyle.Bar);
            tempValueList1 = UpdateList(tempAccumulatedValueList);
            GraphDGraphData.SetDataSerieWithStrings(tempString2, "", tempValueList1, TGraphStyle.Line);
            if (FAccumulatedValueFromIB)
            {
              GraphDGraphData.YAxisPosition = TYAxisPos.yapDualRightLeft;
            }
            GeneratePeriodXAxisValues(GraphDGraphData, tempFinancialYear);
            TempAccountList.Free();
          }
          else
          {
            // With a period set, day values from the period's begin to end date drive both series,
            // and the x-axis labels are built from the same list so the label count equals the bar
            // count.
            tempPeriod = GetPeriod(FPeriodUniqueId);
            tempPeriodValueList = AMPeriodValueUnit.TCalcPeriodValues.GetAccountDayValues(AccountsManager, AccountId, tempPeriod.GetBeginDate(), tempPeriod.GetEndDate());
            tempAccumulatedValueList = AMPeriodValueUnit.TCalcPeriodValues.GetAccumulatedValues(tempPeriodValueList);
            if (FAccumulatedValueFromIB)
            {
              tempAccumulatedValueList = AMPeriodValueUnit.TCalcPeriodValues.ItemsInPeriodValuesAddBy(tempAccumulatedValueList, GetIb());
            }
            tempValueList1 = UpdateList(tempPeriodValueList);
            GraphDGraphData.GraphStyle = TGraphStyle.Bar;
            GraphDGraphData.SetDataSerieWithStrings(tempString1, "", tempValueList1, TGraphStyle.Bar);
            tempValueList1 = UpdateList(tempAccumulatedValueList);
            GraphDGraphData.SetDataSerieWithStrings(tempString2, "", tempValueList1, TGraphStyle.Line);
            if (FAccumulatedValueFromIB)
            {
              GraphDGraphData.YAxisPosition = TYAxisPos.yapDualRightLeft;
            }
            GenerateDayXAxisValues(GraphDGraphData, tempPeriod, tempPeriodValueList);
          }
        }
      }
      // Spacing is set whether or not any series was added.
      GraphDGraphData.BarChartSpacing = 70;
      // The previous carrier is freed before the new one is assigned, then Invalidate repaints the
      // panel with it.
      FAccountGraphFrame.DataCarrier?.Free();
      FAccountGraphFrame.DataCarrier = GraphDGraphData;
      this.Invalidate();
    }

    /// <summary>
    /// Needs a manager, an account given by unique id or by id, and a financial year or a period.
    /// For example a manager, unique id -1, id "1000" and period 7 is enough; the same with year
    /// and period both -1 is not.
    /// </summary>
    internal bool EnoughValues()
    {
      bool Result;
      int tempLongint1;
      {
        if (FAccountsManager == null || ((FAccountUniqueId == -1 && CompareStrings(FAccountId, "") == 0) || (FFinancialYearUniqueId == -1 && FPeriodUniqueId == -1)))
        {
          tempLongint1 = 0;
        }
        else
        {
          tempLongint1 = 1;
        }
        Result = tempLongint1!=0;
      }
      return Result;
    }

    internal void SetAccountId(string Value)
    {
      // Surrounding spaces are trimmed, so " 1000 " and "1000" count as the same account and do
      // not trigger a redraw. The unique id is reset so that it is looked up from the new id.
      Value = Borland.Vcl.Units.SysUtils.Trim(Value);
      if ((CompareStrings(FAccountId, Value) != 0))
      {
        bool PreChange_EnoughValues = EnoughValues();
        FAccountId = Value;
        FAccountUniqueId = -1;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    internal void HoldAccountFromDB()
    {
      // Does nothing when neither half of the identity is set or when both are; only when exactly
      // one is set does it query for the other. A failed lookup leaves "" or -1: an empty id
      // blanks the chart, while a -1 unique id makes GetIb return 0.
      if ((CompareStrings(FAccountId, "") != 0 || FAccountUniqueId != -1))
      {
        if ((CompareStrings(FAccountId, "") == 0 || FAccountUniqueId == -1))
        {
          if (FAccountUniqueId != -1)
          {
            FAccountId = GetAccountId(FAccountUniqueId);
          }
          else
          {
            FAccountUniqueId = GetAccountUniqueId(FAccountId);
          }
        }
      }
    }

    /// <summary>
    /// Returns the opening amount of the account's single balance for the period if one is set,
    /// otherwise for the financial year. It stays 0 without a manager, without a unique id, with
    /// neither range, or when the query does not return exactly one balance.
    /// </summary>
    internal Borland.Delphi.Currency GetIb()
    {
      Borland.Delphi.Currency Result;
      AccountsManagerInterfaceUnit.IBalanceQuery tempBalanceQuery;
      AccountsManagerInterfaceUnit.IBalanceList tempBalanceList;
      {
        Result = (Borland.Delphi.Currency)0;
        if (FAccountsManager != null && FAccountUniqueId != -1)
        {
          tempBalanceQuery = FAccountsManager.NewBalanceQuery();
          tempBalanceQuery.SetAccountUniqueId(FAccountUniqueId);
          if (FPeriodUniqueId != -1)
          {
            tempBalanceQuery.SetPeriodUniqueId(FPeriodUniqueId);
            tempBalanceList = FAccountsManager.GetBalanceList(tempBalanceQuery);
            if (tempBalanceList.GetCount() == 1)
            {
              Result = tempBalanceList.GetBalance(0).GetOpening();
            }
          }
          else
          {
            if (FFinancialYearUniqueId != -1)
            {
              tempBalanceQuery.SetFinancialYearUniqueId(FFinancialYearUniqueId);
              tempBalanceList = FAccountsManager.GetBalanceList(tempBalanceQuery);
              if (tempBalanceList.GetCount() == 1)
              {
                Result = tempBalanceList.GetBalance(0).GetOpening();
              }
            }
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Returns -1 unless exactly one account matches the id; no match and several matches both
    /// count as not found.
    /// </summary>
    internal int GetAccountUniqueId([ In ] string AccountId)
    {
      int Result;
      AccountsManagerInterfaceUnit.IAccountQuery tempAccountQuery;
      AccountsManagerInterfaceUnit.IAccountList tempAccountList;
      {
        Result = -1;
        tempAccountQuery = FAccountsManager.NewAccountQuery();
        tempAccountQuery.SetAccountId(AccountId);
        tempAccountList = FAccountsManager.GetAccountList(tempAccountQuery);
        if (tempAccountList.GetCount() == 1)
        {
          Result = tempAccountList.GetAccount(0).GetUniqueId();
        }
      }
      return Result;
    }

    /// <summary>
    /// Returns "" unless exactly one account has this unique id.
    /// </summary>
    internal string GetAccountId([ In ] int AccountUniqueId)
    {
      string Result;
      AccountsManagerInterfaceUnit.IAccountQuery tempAccountQuery;
      AccountsManagerInterfaceUnit.IAccountList tempAccountList;
      {
        Result = "";
        tempAccountQuery = FAccountsManager.NewAccountQuery();
        tempAccountQuery.SetAccountUniqueId(AccountUniqueId);
        tempAccountList = FAccountsManager.GetAccountList(tempAccountQuery);
        if (tempAccountList.GetCount() == 1)
        {
          Result = tempAccountList.GetAccount(0).AccountId;
        }
      }
      return Result;
    }

    /// <summary>
    /// Builds one label per month, starting at the year's begin date and stepping with IncMonth
    /// until the date reaches or passes the end date. Each label is the two-digit month followed by
    /// the last two digits of the year, so month 3 of a year ending in 07 gives "0307". The array
    /// grows by one each step; if the begin date is not before the end date no label is made and
    /// the axis values are set to null.
    /// </summary>
    internal void GeneratePeriodXAxisValues(GraphDotNetImplementationAssembly.GraphDataCarrier GraphData, AccountsManagerInterfaceUnit.IFinancialYear FinancialYear)
    {
      int XAxisCount = 1;
      int tempInteger;
      int tempInteger2;
      string tempString;
      string tempString2;
      string[] tempValueList2 = null;
      Borland.Delphi.TDateTime tempDateTime = FinancialYear.GetBeginDate();
      {
        Borland.Delphi.TDateTime tempEnd = FinancialYear.GetEndDate();
        while (!(tempDateTime >= tempEnd))
        {
          tempInteger = Borland.Vcl.Units.DateUtils.YearOf(tempDateTime);
          tempString = Borland.Vcl.Units.SysUtils.IntToStr(tempInteger % 100);
          if (tempString.Length < 2)
          {
            tempString = "0" + tempString;
          }
          tempInteger2 = Borland.Vcl.Units.DateUtils.MonthOf(tempDateTime);
          tempString2 = Borland.Vcl.Units.SysUtils.IntToStr(tempInteger2);
          if (tempString2.Length < 2)
          {
            tempString2 = "0" + tempString2;
          }
          Array.Resize(ref tempValueList2, XAxisCount);
          tempValueList2[XAxisCount - 1] = tempString2 + tempString;
          XAxisCount = XAxisCount + 1;
          tempDateTime = Borland.Vcl.Units.SysUtils.IncMonth(tempDateTime, 1);
        }
      }
      GraphData.XAxisValues = tempValueList2;
    }

    /// <summary>
    /// Makes one label per day value: the day number followed by the two-digit month of the
    /// period's begin date. The day number is the begin day plus the index, so a begin day of 5 in
    /// month 3 gives "0503", "0603", "0703" and so on. An empty list gives an empty array, and the
    /// guard below skips the loop.
    /// </summary>
    internal void GenerateDayXAxisValues(GraphDotNetImplementationAssembly.GraphDataCarrier GraphData, AccountsManagerInterfaceUnit.IPeriod Period, AMPeriodValueUnit.IPeriodValues DayValueList)
    {
      int XCounter;
      int end;
      int tempInt32;
      int TempValue;
      string[] tempValueList2;
      int tempInteger = Borland.Vcl.Units.DateUtils.DayOf(Period.GetBeginDate());
      string tempString = TwoDigits(Borland.Vcl.Units.DateUtils.MonthOf(Period.GetBeginDate()));
      tempValueList2 = null;
      TempValue = DayValueList.GetCount();
      Array.Resize(ref tempValueList2, ((TempValue > 0) ? TempValue : 0));
      tempInt32 = 0;
      end = DayValueList.GetCount() - 1;
      XCounter = tempInt32;
      if (end >= XCounter)
      {
        end = end + 1;
        do
        {
          tempValueList2[XCounter] = TwoDigits(tempInteger + XCounter) + tempString;
          XCounter = XCounter + 1;
        }
        while (!(XCounter == end));
      }
      GraphData.XAxisValues = tempValueList2;
    }

    /// <summary>
    /// Returns null unless exactly one financial year has this unique id.
    /// </summary>
    internal AccountsManagerInterfaceUnit.IFinancialYear GetFinancialYear(int FinancialYearUniqueId)
    {
      AccountsManagerInterfaceUnit.IFinancialYear Result;
      AccountsManagerInterfaceUnit.IFinancialYearQuery tempFinancialYearQuery;
      AccountsManagerInterfaceUnit.IFinancialYearList FinancialYearList;
      {
        Result = null;
        tempFinancialYearQuery = FAccountsManager.NewFinancialYearQuery();
        tempFinancialYearQuery.SetFinancialYearUniqueId(FinancialYearUniqueId);
        FinancialYearList = FAccountsManager.GetFinancialYearList(tempFinancialYearQuery);
        if (FinancialYearList.GetCount() == 1)
        {
          Result = FinancialYearList.GetFinancialYear(0);
        }
      }
      return Result;
    }

    /// <summary>
    /// A unique id of -1 returns null without querying; otherwise null unless exactly one period
    /// matches.
    /// </summary>
    internal AccountsManagerInterfaceUnit.IPeriod GetPeriod(int PeriodUniqueId)
    {
      AccountsManagerInterfaceUnit.IPeriod Result;
      AccountsManagerInterfaceUnit.IPeriodQuery tempPeriodQuery;
      AccountsManagerInterfaceUnit.IPeriodList tempPeriodList;
      {
        Result = null;
        if (PeriodUniqueId != -1)
        {
          tempPeriodQuery = AccountsManager.NewPeriodQuery();
          tempPeriodQuery.SetPeriodUniqueId(PeriodUniqueId);
          tempPeriodList = AccountsManager.GetPeriodList(tempPeriodQuery);
          if (tempPeriodList.GetCount() == 1)
          {
            Result = tempPeriodList.GetPeriod(0);
          }
        }
      }
      return Result;
    }

    internal void SetAccumulatedValueFromIB([ In ] bool Value)
    {
      if (FAccumulatedValueFromIB != Value)
      {
        bool PreChange_EnoughValues = EnoughValues();
        FAccumulatedValueFromIB = Value;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    /// <summary>
    /// Turns each value into text with FloatToStr after multiplying it by 1, or by -1 when
    /// ChangeSign is set, using the current decimal separator. For example 12.5 and -3 with
    /// ChangeSign give "-12.5" and "3". Null input gives null and an empty list gives an empty
    /// array.
    /// </summary>
    internal string[] UpdateList(AMPeriodValueUnit.IPeriodValues Values, bool ChangeSign = false)
    {
      string[] Result;
      string[] tempValueList2 = null;
      int TempSignFactor;
      int tempAny;
      int tempUnused;
      int tempLongint2;
      {
        if (Values != null)
        {
          Array.Resize(ref tempValueList2, ((Values.GetCount() > 0) ? Values.GetCount() : 0));
          TempSignFactor = (ChangeSign ? -1 : 1);
          tempAny = 0;
          tempUnused = Values.GetCount() - 1;
          tempLongint2 = tempAny;
          if (tempUnused >= tempLongint2)
          {
            tempUnused++;
            do
            {
              tempValueList2[tempLongint2] = Borland.Vcl.Units.SysUtils.FloatToStr((double)(Values.GetItem(tempLongint2).GetValue() * (Borland.Delphi.Currency)TempSignFactor));
              tempLongint2++;
            } while (tempLongint2 != tempUnused);
          }
        }
        Result = tempValueList2;
      }
      return Result;
    }

    /// <summary>
    /// Creates the graph frame with this panel as owner and parent, aligned to the client area so
    /// it fills the panel.
    /// </summary>
    public TAccountGraphViewerContainer(System.ComponentModel.Component AOwner)
      :
      base(AOwner)
    {
      FAccountGraphFrame = new GraphNetFrameComponent.TGraphNetFrameComponent(this);
      FAccountGraphFrame.Parent = this;
      FAccountGraphFrame.Align = TAlign.alClient;
    }

    /// <summary>
    /// Frees the carrier this class created and clears the frame's reference before the base
    /// destroys child controls, so the frame holds no freed carrier; Disposed_ makes a repeated
    /// call do nothing.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        FAccountGraphFrame.DataCarrier?.Free();
        FAccountGraphFrame.DataCarrier = null;
        base.Destroy();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Changes no state and triggers no redraw.
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// Applies all inputs at once so only one CheckUpdateNeeded runs instead of one per property;
    /// nothing happens when every argument equals the current value. The account id is cleared so
    /// HoldAccountFromDB looks it up from the given unique id.
    /// </summary>
    public void Init(string Caption, AccountsManagerInterfaceUnit.IAccountsManager AccountsManager, int AccountUniqueId, int FinancialYearUniqueId, int PeriodUniqueId, bool AccumulatedValueFromIB = false)
    {
      bool PreChange_EnoughValues = EnoughValues();
      if ((CompareStrings(FGraphCaption, Caption) != 0 || FAccountsManager != AccountsManager || FAccountUniqueId != AccountUniqueId || FFinancialYearUniqueId != FinancialYearUniqueId || FPeriodUniqueId != PeriodUniqueId || FAccumulatedValueFromIB != AccumulatedValueFromIB))
      {
        FGraphCaption = Caption;
        FAccountsManager = AccountsManager;
        FAccountUniqueId = AccountUniqueId;
        FAccountId = "";
        FFinancialYearUniqueId = FinancialYearUniqueId;
        FPeriodUniqueId = PeriodUniqueId;
        FAccumulatedValueFromIB = AccumulatedValueFromIB;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }

    /// <summary>
    /// Same as the overload above, but the account is given by id and the unique id is reset to -1
    /// so it is looked up.
    /// </summary>
    public void Init(string Caption, AccountsManagerInterfaceUnit.IAccountsManager AccountsManager, string AccountId, int FinancialYearUniqueId, int PeriodUniqueId, bool AccumulatedValueFromIB = false)
    {
      bool PreChange_EnoughValues = EnoughValues();
      if ((CompareStrings(FGraphCaption, Caption) != 0 || FAccountsManager != AccountsManager || CompareStrings(FAccountId, AccountId) != 0 || FFinancialYearUniqueId != FinancialYearUniqueId || FPeriodUniqueId != PeriodUniqueId || FAccumulatedValueFromIB != AccumulatedValueFromIB))
      {
        FGraphCaption = Caption;
        FAccountsManager = AccountsManager;
        FAccountId = AccountId;
        FAccountUniqueId = -1;
        FFinancialYearUniqueId = FinancialYearUniqueId;
        FPeriodUniqueId = PeriodUniqueId;
        FAccumulatedValueFromIB = AccumulatedValueFromIB;
        CheckUpdateNeeded(PreChange_EnoughValues);
      }
    }
    
    /// <summary>
    /// Hidden from the designer; the setter goes through SetAccountsManager so a change can trigger
    /// a redraw, as do the setters of the other hidden properties below.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public AccountsManagerInterfaceUnit.IAccountsManager AccountsManager
    {
      get
      {
        AccountsManagerInterfaceUnit.IAccountsManager Result = FAccountsManager;
        return Result;
      }
      [ param: In ]
      set
      {
        SetAccountsManager(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public int AccountUniqueId
    {
      get
      {
        int Result = FAccountUniqueId;
        return Result;
      }
      [ param: In ]
      set
      {
        SetAccountUniqueId(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string AccountId
    {
      get
      {
        string Result = FAccountId;
        return Result;
      }
      set
      {
        SetAccountId(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public int FinancialYearUniqueId
    {
      get
      {
        int Result = FFinancialYearUniqueId;
        return Result;
      }
      [ param: In ]
      set
      {
        SetFinancialYearUniqueId(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public int PeriodUniqueId
    {
      get
      {
        int Result = FPeriodUniqueId;
        return Result;
      }
      [ param: In ]
      set
      {
        SetPeriodUniqueId(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string Caption
    {
      get
      {
        string Result = FGraphCaption;
        return Result;
      }
      [ param: In ]
      set
      {
        SetGraphCaption(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public bool AccumulatedValueFromIB
    {
      get
      {
        bool Result = FAccumulatedValueFromIB;
        return Result;
      }
      [ param: In ]
      set
      {
        SetAccumulatedValueFromIB(value);
      }
    }
    
    /// <summary>
    /// These Browsable(true) declarations expose inherited layout, bevel and border properties to
    /// the designer with the listed defaults; they only pass values to and from the base.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(Borland.Vcl.TAlign.alNone)]
    public Borland.Vcl.TAlign Align
    {
      get
      {
        TAlign Result = base.Align;
        return Result;
      }
      set
      {
        base.Align = value;
      }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(false)]
    public bool AlignWithMargins
    {
      get
      {
        bool Result = base.AlignWithMargins;
        return Result;
      }
      set
      {
        base.AlignWithMargins = value;
      }
    }
    
    [System.ComponentModel.Browsable(true)]
    public Borland.Vcl.TMargins Margins
    {
      get
      {
        TMargins Result = base.Margins;
        return Result;
      }
      [ param: In ]
      set
      {
        base.Margins = value;
      }
    }
    
    [System.ComponentModel.DefaultValue((short)15)]
    [System.ComponentModel.Browsable(true)]
    public Borland.Vcl.TBevelEdges BevelEdges
    {
      get
      {
        TBevelEdges Result = base.BevelEdges;
        return Result;
      }
      [ param: In ]
      set
      {
        base.BevelEdges = value;
      }
    }
    
    [System.ComponentModel.DefaultValue(Borland.Vcl.TBevelCut.@bvNone)]
    [System.ComponentModel.Browsable(true)]
    public Borland.Vcl.TBevelCut BevelInner
    {
      get
      {
        TBevelCut Result = base.BevelInner;
        return Result;
      }
      set
      {
        base.BevelInner = value;
      }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(Borland.Vcl.TBevelCut.@bvRaised)]
    public Borland.Vcl.TBevelCut BevelOuter
    {
      get
      {
        TBevelCut Result = base.BevelOuter;
        return Result;
      }
      set
      {
        base.BevelOuter = value;
      }
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(1)]
    public Borland.Vcl.TBevelWidth BevelWidth
    {
      get
      {
        TBevelWidth Result = base.BevelWidth;
        return Result;
      }
      set
      {
        base.BevelWidth = value;
      }
    }
    
    /// <summary>
    /// Ctl3D is exposed through separate get, set and stored methods that each forward to the base
    /// panel.
    /// </summary>
    public bool get_Ctl3D()
    {
      bool Result = base.Ctl3D;
      return Result;
    }
    
    public void set_Ctl3D(bool Value)
    {
      base.Ctl3D = Value;
    }
    
    public bool stored_Ctl3D()
    {
      bool Result = base.stored_Ctl3D();
      return Result;
    }
    
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(Borland.Vcl.TBorderStyle.@bsNone)]
    public Borland.Vcl.TBorderStyle BorderStyle
    {
      get
      {
        TBorderStyle Result = base.BorderStyle;
        return Result;
      }
      set
      {
        base.BorderStyle = value;
      }
    }
    
    [System.ComponentModel.Browsable(true)]
    public Borland.Vcl.TSizeConstraints Constraints
    {
      get
      {
        TSizeConstraints Result = base.Constraints;
        return Result;
      }
      [ param: In ]
      set
      {
        base.Constraints = value;
      }
    }
    
    /// <summary>
    /// Forces the static constructor of the unit class to run before this type is first used, so
    /// its unit-level setup has already happened.
    /// </summary>
    static TAccountGraphViewerContainer()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountGraphViewUnit.Units.AccountGraphViewUnit).TypeHandle);
    }
  }
}
