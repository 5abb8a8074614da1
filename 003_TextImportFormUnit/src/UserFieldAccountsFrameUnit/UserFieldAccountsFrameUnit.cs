/*
 * Lets a user bind a report field to account balances, and then computes those balances.
 * TUserFieldAccountsFrame edits a TAccountFieldAddress held in its own TUserFieldData copy. The
 * address holds either a list of account ids or an interval text, plus a year offset, an opening
 * or closing choice and a sign flag. Init loads the controls from given data, SaveAfterChange
 * writes them back, and GetData validates, copies the data out and adds a numeric format string.
 * TAccountFieldItem recognizes field data carrying such an address and creates the frame, passing
 * on the callback that supplies the accounts manager. TAccountFieldDataProviderItem reads the same
 * address at output time, resolves the financial year through the accounts manager and sums the
 * selected balances into a float.
 */
namespace UserFieldAccountsFrameUnit
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using Borland.Delphi;
  using Borland.Delphi.Units;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using SelectAccountsFormUnit;
  using SelectAccountsFrameUnit;
  
  
  /// <summary>
  /// Editor frame for one account field. FFieldData is owned by the frame: it is created in the
  /// constructor with a TAccountFieldAddress and freed in Destroy. Init only assigns data whose
  /// address is one, and the methods below cast to TAccountFieldAddress without checking, so they
  /// rely on that.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("UserFieldAccountsFrameUnit")]
  public class TUserFieldAccountsFrame : Borland.Vcl.TFrame, UserFieldUnit.IUserFieldSettings
  {
    
    public Borland.Vcl.TLabel InfoLabel;
    
    public Borland.Vcl.TButton SelectButton;
    
    public Borland.Vcl.TLabel Label1;
    
    public Borland.Vcl.TComboBox FYComboBox;
    
    public Borland.Vcl.TRadioButton UBRadioButton;
    
    public Borland.Vcl.TRadioButton IBRadioButton;
    
    public Borland.Vcl.TPanel UBIBPanel;
    
    public Borland.Vcl.TRadioButton IntervalRadioButton;
    
    public Borland.Vcl.TEdit IntervalEdit;
    
    public Borland.Vcl.TRadioButton AccountRadioButton;
    
    public Borland.Vcl.TCheckBox ChangeSignCheckBox;
    
    public LabeledLine.TLabeledLine LabeledLine1;
    
    public LabeledLine.TLabeledLine LabeledLine2;
    
    public Borland.Vcl.TCheckBox DivisorCheckBox;
    
    public Borland.Vcl.TCheckBox ThousendCheckBox;
    
    public Borland.Vcl.TComboBox DecimalsComboBox;
    
    public Borland.Vcl.TLabel Label3;
    
    /// <summary>
    /// Storage unit given to Init, passed to the account-info callback when the user picks
    /// accounts.
    /// </summary>
    internal PelviZo.TMEPStorageUnit FStorageUnit;
    
    internal NjXMLAddressManagerUnit.TUserFieldData FFieldData;
    
    /// <summary>
    /// Set while Init pushes stored values into the controls; SaveAfterChange does nothing while it
    /// is true.
    /// </summary>
    internal bool FUpdating;
    
    /// <summary>
    /// Set by TAccountFieldItem.CreateFrame; while it is null the select button does nothing.
    /// </summary>
    internal TGetAccountInfo FOnGetAccountInfo;
    
    public void SelectButtonClick(object Sender)
    {
      if ((FOnGetAccountInfo != null)) {
        AccountsManagerInterfaceUnit.IAccountsManager AM = null;
        AccountsManagerUIInterfaceUnit.IChartOfAccounts CoA = null;
        // The callback fills in the accounts manager and chart of accounts for the storage unit;
        // both start as null.
        FOnGetAccountInfo(FStorageUnit, ref AM, ref CoA);
        AccountsManagerInterfaceUnit.IFinancialYearList FYs;
        // The combo index is the year offset: it asks for the last offset-plus-one years and takes
        // the entry at the offset. For example, index 2 asks for three years and needs at least
        // three back to use entry 2.
        FYs = AM.GetLastXFinancialYearList((FYComboBox.ItemIndex + 1));
        if ((FYs.GetCount() > FYComboBox.ItemIndex)) {
          int FYUniqueId;
          FYUniqueId = FYs.GetFinancialYear(FYComboBox.ItemIndex).GetUniqueId();
          SelectAccountsFrameUnit.TSelectAccountsFrame.TData Data;
          Data = new SelectAccountsFrameUnit.TSelectAccountsFrame.TData(true, true, false, false, false, false, FYUniqueId);
          try {
            // The picker works on a copy of the address's account ids, which is written back only
            // when the dialog returns true, so cancelling leaves the address unchanged.
            Data.AccountIds.Assign(((TAccountFieldAddress)(FFieldData.Address.CaAddress.GetAsObject())).FAccountIds);
            if (TSelectAccountsForm.Execute(AM, CoA, Data)) {
              ((TAccountFieldAddress)(FFieldData.Address.CaAddress.GetAsObject())).FAccountIds.Assign(Data.AccountIds);
              this.UpdateInfoLabel();
            }
          }
          finally {
            Data.Free();
          }
        }
        else {
          // Too few financial years exist for the chosen offset, so an info message is shown
          // instead of the picker.
          CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 0, "Finns inga saldon för valt räkenskapsår.", "", "");
        }
      }
    }
    
    /// <summary>
    /// Event handler that saves the controls into FFieldData and refreshes the summary, except
    /// while Init is loading values.
    /// </summary>
    public void SaveAfterChange(object Sender)
    {
      if (!FUpdating) {
        SaveData();
        UpdateInfoLabel();
      }
    }
    
    /// <summary>
    /// Builds the summary caption from the stored address, not from the controls, so it shows what
    /// SaveData last wrote. Example: accounts 1910 and 1920, closing balance, FYear 2 and sign flip
    /// give the accounts text with "1910,1920", a space, the closing text and a line break. Then
    /// come the other-year text formatted with -2, a line break and the change-sign text.
    /// </summary>
    internal void UpdateInfoLabel()
    {
      TAccountFieldAddress Address;
      string S = "";
      Address = ((TAccountFieldAddress)(FFieldData.Address.CaAddress.GetAsObject()));
      if ((Address.FKind == SelectAccountsFrameUnit.TSelectAccountsFrame.TKind.kAccounts)) {
        S = SysUtils.Format(UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cAccountsConnectedStr, new object[] {
                        Address.FAccountIds.CommaText});
      }
      else {
        if ((Address.FKind == SelectAccountsFrameUnit.TSelectAccountsFrame.TKind.kInterval)) {
          S = SysUtils.Format(UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cIntervalsStr, new object[] {
                          Address.FAccountInterval});
        }
      }
      // A kind other than accounts or interval leaves S empty, so the caption then starts with the
      // space.
      if (Address.GetClosing) {
        S = (S 
              + (" " 
              + (UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cClosingStr + ("" + "\r\n"))));
      }
      else {
        S = (S 
              + (" " 
              + (UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cOpeningStr + ("" + "\r\n"))));
      }
      // Offsets 0 and 1 have their own texts; any other offset is shown negated, so 3 appears as
      // -3.
      switch (Address.FYear) {
        case 0:
          S = (S + UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cValuesThisYearStr);
          break;
        case 1:
          S = (S + UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cValuesPrevYearStr);
          break;
        default:
          S = (S + SysUtils.Format(UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cValuesOtherYearStr, new object[] {
                          -(Address.FYear)}));
          break;
      }
      if (Address.ChangeSign) {
        S = (S 
              + ("" + ("" 
              + ("\r\n" + (UserFieldAccountsFrameUnit.Units.UserFieldAccountsFrameUnit.cValuesChangeSignStr + "")))));
      }
      InfoLabel.Caption = S;
    }
    
    // Validate that the text is a valid interval and that
    // it get's normalized in the way we want it.
    internal bool ValidateInterval()
    {
      bool Result;
      AccountIntervalUnit.TIntervalInfoList List;
      List = new AccountIntervalUnit.TIntervalInfoList(true);
      try {
        // On failure the edit text is left as typed and false is returned; the list is freed in
        // the finally block either way.
        Result = List.Parse(IntervalEdit.Text, true);
        if (Result) {
          IntervalEdit.Text = List.ToString();
        }
      }
      finally {
        List.Free();
      }
      return Result;
    }
    
    /// <summary>
    /// Copies the controls into the address in FFieldData. The interval text is validated first,
    /// whichever radio button is checked; if it does not parse, nothing is written and false is
    /// returned.
    /// </summary>
    internal bool SaveData()
    {
      TAccountFieldAddress AFA;
      bool IntervalOK;
      IntervalOK = ValidateInterval();
      if (IntervalOK) {
        AFA = ((TAccountFieldAddress)(FFieldData.Address.CaAddress.GetAsObject()));
        // Account mode clears the interval text and interval mode clears the account id list, so
        // after saving the address holds only the selection its kind names.
        if (AccountRadioButton.Checked) {
          AFA.FKind = TSelectAccountsFrame.TKind.kAccounts;
          AFA.FAccountInterval = "";
        }
        else {
          AFA.FKind = TSelectAccountsFrame.TKind.kInterval;
          AFA.FAccountInterval = IntervalEdit.Text;
          AFA.FAccountIds.Clear();
        }
        AFA.FYear = FYComboBox.ItemIndex;
        // Closing balance is chosen when UBRadioButton is checked and opening balance otherwise;
        // IBRadioButton itself is not read here.
        AFA.GetClosing = UBRadioButton.Checked;
        AFA.ChangeSign = ChangeSignCheckBox.Checked;
      }
      return IntervalOK;
    }
    
    /// <summary>
    /// Starts with a context address wrapping a new TAccountFieldAddress, so the frame has data it
    /// can cast even when Init falls back to defaults.
    /// </summary>
    public TUserFieldAccountsFrame(global::System.ComponentModel.Component aOwner) : 
        base(aOwner)
    {
      FFieldData = new NjXMLAddressManagerUnit.TUserFieldData();
      FFieldData.Address = new NjXMLAddressManagerUnit.TXMLAddress("");
      FFieldData.Address.Kind = NjXMLAddressManagerUnit.TXMLAddressKind.kAddressContext;
      FFieldData.Address.CaAddress = ((CyveviaAddressInterfaceUnit.ICyveviaAddress)(new TAccountFieldAddress()));
    }
    
    public override void Destroy()
    {
      // The Disposed_ guard makes a second Destroy call do nothing instead of freeing FFieldData
      // again.
      if (!Disposed_) {
        FFieldData.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Loads field data into the controls. Data whose address is not a context-kind
    /// TAccountFieldAddress is not copied: the frame keeps its current address and gets default
    /// format settings of 0 decimals, with the thousands separator and divisor on.
    /// </summary>
    public void Init(PelviZo.TMEPStorageUnit aStorageUnit, NjXMLAddressManagerUnit.TUserFieldData aFieldData)
    {
      NjXMLFieldFormatManagerUnit.TFieldFormat FieldFormat;
      TAccountFieldAddress AFA;
      FStorageUnit = aStorageUnit;
      if (((aFieldData.Address != null) 
                  && ((aFieldData.Address.Kind == NjXMLAddressManagerUnit.TXMLAddressKind.kAddressContext) 
                  && ((aFieldData.Address.CaAddress != null) 
                  && ((aFieldData.Address.CaAddress.GetAsObject() is TAccountFieldAddress)))))) {
        FFieldData.Assign(aFieldData);
        // The format is stored as a string and is parsed here only to set the three format
        // controls, then freed.
        FieldFormat = new NjXMLFieldFormatManagerUnit.TFieldFormat(FFieldData.FieldFormat);
        DecimalsComboBox.ItemIndex = FieldFormat.MaxDec;
        // Any non-empty thousands separator checks the box; the character itself is not kept, and
        // GetData later uses the current system separator.
        ThousendCheckBox.Checked = !String.Equals(FieldFormat.ThousandsSeparator, "");
        DivisorCheckBox.Checked = FieldFormat.UseDivisor;
        FieldFormat.Free();
      }
      else {
        DecimalsComboBox.ItemIndex = 0;
        ThousendCheckBox.Checked = true;
        DivisorCheckBox.Checked = true;
      }
      // FUpdating stays set until every control is loaded, and the finally block clears it even if
      // a step throws.
      FUpdating = true;
      try {
        AFA = ((TAccountFieldAddress)(FFieldData.Address.CaAddress.GetAsObject()));
        // Any kind other than accounts selects interval mode, and the interval text is loaded only
        // in that case.
        if ((AFA.FKind == TSelectAccountsFrame.TKind.kAccounts)) {
          AccountRadioButton.Checked = true;
        }
        else {
          IntervalRadioButton.Checked = true;
          IntervalEdit.Text = AFA.FAccountInterval;
        }
        FYComboBox.ItemIndex = AFA.FYear;
        if (AFA.GetClosing) {
          UBRadioButton.Checked = true;
        }
        else {
          IBRadioButton.Checked = true;
        }
        ChangeSignCheckBox.Checked = AFA.ChangeSign;
      }
      finally {
        FUpdating = false;
      }
      UpdateInfoLabel();
    }
    
    /// <summary>
    /// Saves the controls, then copies FFieldData into aFieldData and attaches a numeric format
    /// built from the format controls. Returns false and leaves aFieldData untouched when the
    /// interval text does not parse.
    /// </summary>
    public bool GetData(NjXMLAddressManagerUnit.TUserFieldData aFieldData)
    {
      bool Result;
      NjXMLFieldFormatManagerUnit.TFieldFormat FieldFormat;
      Result = SaveData();
      if (Result) {
        aFieldData.Assign(FFieldData);
        FieldFormat = new NjXMLFieldFormatManagerUnit.TFieldFormat();
        try {
          FieldFormat.Kind = NjXMLFieldFormatManagerUnit.TXMLFormatKind.kNumeric;
          FieldFormat.ShowZero = true;
          // The format's own sign flag is off; the address's ChangeSign is applied by the data
          // provider's GetValue instead.
          FieldFormat.ChangeSign = false;
          // Separators come from the current SysUtils settings at save time, not from the format
          // loaded in Init.
          FieldFormat.DecSeparator = SysUtils.DecimalSeparator;
          FieldFormat.ShowMaxDecIfAnyDecimals = false;
          FieldFormat.ToText = false;
          if (ThousendCheckBox.Checked) {
            FieldFormat.ThousandsSeparator = SysUtils.ThousandSeparator.ToString();
          }
          else {
            FieldFormat.ThousandsSeparator = "";
          }
          // MinDec equals MaxDec, so values show exactly the chosen count of decimals; for
          // example, index 2 gives two.
          FieldFormat.MaxDec = DecimalsComboBox.ItemIndex;
          FieldFormat.MinDec = DecimalsComboBox.ItemIndex;
          FieldFormat.UseDivisor = DivisorCheckBox.Checked;
          // Stored as text; Init reads it back through the TFieldFormat string constructor.
          aFieldData.FieldFormat = FieldFormat.ToString();
        }
        finally {
          FieldFormat.Free();
        }
      }
      return Result;
    }
  }
  
  [Borland.Delphi.TUnitNameAttribute("UserFieldAccountsFrameUnit")]
  public partial class TAccountFieldItem : UserFieldUnit.TUserField
  {
    
    /// <summary>
    /// Passed unchanged into each frame this item creates.
    /// </summary>
    internal TGetAccountInfo FOnGetAccountInfo;
    
    public TAccountFieldItem(string aDescription, string aLongDescription, TGetAccountInfo aOnGetAccountInfo) : 
        base(aDescription, aLongDescription)
    {
      FOnGetAccountInfo = aOnGetAccountInfo;
    }
    
    public override void GetDefaultData(NjXMLAddressManagerUnit.TUserFieldData aFieldData)
    {
      // Throws rather than supplying default data for this field type.
      throw new Exception("TAccountFieldItem.GetDefaultData: Should not be used");
    }
    
    /// <summary>
    /// Same test Init uses to accept data: a context-kind address whose object is a
    /// TAccountFieldAddress.
    /// </summary>
    public override bool HandlesData(NjXMLAddressManagerUnit.TUserFieldData aFieldData)
    {
      bool Result;
      Result = ((aFieldData.Address != null) 
                  && ((aFieldData.Address.Kind == NjXMLAddressManagerUnit.TXMLAddressKind.kAddressContext) 
                  && ((aFieldData.Address.CaAddress != null) 
                  && (aFieldData.Address.CaAddress.GetAsObject() is TAccountFieldAddress))));
      return Result;
    }
    
    /// <summary>
    /// Each frame gets this item's account-info callback so that its select button can reach the
    /// accounts manager.
    /// </summary>
    public override Borland.Vcl.TCustomFrame CreateFrame(global::System.ComponentModel.Component aOwner)
    {
      Borland.Vcl.TCustomFrame Result = default;
      Result = new TUserFieldAccountsFrame(aOwner);
      ((TUserFieldAccountsFrame)(Result)).FOnGetAccountInfo = FOnGetAccountInfo;
      return Result;
    }
  }
  
  [Borland.Delphi.TUnitNameAttribute("UserFieldAccountsFrameUnit")]
  public partial class TAccountFieldDataProviderItem : DataProviderItemInterfaceUnit.IDataProviderItem
  {
    
    /// <summary>
    /// Accounts manager given to the constructor, used for the year lookup and every balance query.
    /// </summary>
    internal AccountsManagerInterfaceUnit.IAccountsManager FAM;
    
    /// <summary>
    /// Sums opening or closing balances of the listed account ids for the year at offset FYear
    /// among the last FYear+1 financial years, the same offset rule as the frame's select button.
    /// aNoValue stays true, with a result of 0, unless at least one account contributes; an empty
    /// id list returns at once.
    /// </summary>
    internal double GetAccountValue(TAccountFieldAddress aAddress, out bool aNoValue)
    {
      double Result = default;
      int i;
      AccountsManagerInterfaceUnit.IAccountQuery Q;
      AccountsManagerInterfaceUnit.IAccountList AL;
      AccountsManagerInterfaceUnit.IFinancialYearList FYs;
      int FYUniqueId;
      Result = 0;
      aNoValue = true;
      if ((aAddress.FAccountIds.Count > 0)) {
        FYs = FAM.GetLastXFinancialYearList((aAddress.FYear + 1));
        if ((FYs.GetCount() > aAddress.FYear)) {
          FYUniqueId = FYs.GetFinancialYear(aAddress.FYear).GetUniqueId();
          Q = FAM.NewAccountQuery();
          Q.SetFinancialYearUniqueId(FYUniqueId);
          for (i = 0; (i <= (aAddress.FAccountIds.Count - 1)); i++) {
            // Ids that fail AccountIdIsValid are skipped, and an id counts only when its query
            // returns exactly one account.
            if (AMAccountUnit.TAccount.AccountIdIsValid(aAddress.FAccountIds.get_Strings(i), false)) {
              Q.SetAccountId(aAddress.FAccountIds.get_Strings(i));
              AL = FAM.GetAccountList(Q);
              if ((AL.GetCount() == 1)) {
                if (aAddress.GetClosing) {
                  // The addition runs in Currency and the sum is converted back to double after
                  // each account.
                  Result = (double)((Borland.Delphi.Currency)Result + AL.GetAccount(0).GetFinancialYearBalance(FYUniqueId).GetClosing());
                }
                else {
                  Result = (double)((Borland.Delphi.Currency)Result + AL.GetAccount(0).GetFinancialYearBalance(FYUniqueId).GetOpening());
                }
                aNoValue = false;
              }
            }
          }
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Carries the address and the resolved financial-year id to the static helpers below.
    /// </summary>
    private class TIntervalData
    {
      
      public TAccountFieldAddress aAddress;
      
      public int FYUniqueId;

      public TIntervalData(TAccountFieldAddress aAddress)
      {
        this.aAddress = aAddress;
      }
    }

    /// <summary>
    /// Adds each account's opening or closing balance when it matches Kind. kBoth takes balances of
    /// at least 1E-05 in size, kDebit takes zero or positive ones and kCredit zero or negative
    /// ones. Example: balances 100, -40 and 0 give 60 for kBoth, 100 for kDebit and -40 for
    /// kCredit. A matching zero balance still clears aNoValue.
    /// </summary>
    private static void AddAccountBalances([global::System.Runtime.InteropServices.InAttribute()] ref TIntervalData Data, [global::System.Runtime.InteropServices.InAttribute()] AccountsManagerInterfaceUnit.IAccountList Accounts, AccountIntervalUnit.TIntervalInfoKind Kind, ref double aValue, ref bool aNoValue)
    {
      int i;
      AccountsManagerInterfaceUnit.IAccount Acc;
      Borland.Delphi.Currency B;
      i = 0;
      for (; (i <= (Accounts.GetCount() - 1)); i++) {
        Acc = Accounts.GetAccount(i);
        if (Data.aAddress.GetClosing) {
          B = Acc.GetFinancialYearBalance(Data.FYUniqueId).GetClosing();
        }
        else {
          B = Acc.GetFinancialYearBalance(Data.FYUniqueId).GetOpening();
        }
        if ((((Kind == AccountIntervalUnit.TIntervalInfoKind.kBoth) 
                    && (global::System.Math.Abs(((double)(B))) >= 1E-05)) 
                    || (((Kind == AccountIntervalUnit.TIntervalInfoKind.kDebit) 
                    && (B >= 0)) 
                    || ((Kind == AccountIntervalUnit.TIntervalInfoKind.kCredit) 
                    && (B <= 0))))) {
          aValue = (double)((Borland.Delphi.Currency)aValue + B);
          aNoValue = false;
        }
      }
    }

    /// <summary>
    /// Queries the accounts numbered from StartId up to StopId in the year, sorted by number and
    /// excluding sub-accounts, then adds their matching balances.
    /// </summary>
    private static void AddRangeValue([global::System.Runtime.InteropServices.InAttribute()] ref TIntervalData Data, [global::System.Runtime.InteropServices.InAttribute()] TAccountFieldDataProviderItem Self, string StartId, string StopId, AccountIntervalUnit.TIntervalInfoKind Kind, ref double aValue, ref bool aNoValue)
    {
      AccountsManagerInterfaceUnit.IAccountQuery Q;
      AccountsManagerInterfaceUnit.IAccountList Accounts;
      Q = Self.FAM.NewAccountQuery();
      Q.SetAccountIdAsFrom(StartId);
      Q.SetAccountIdUpTo(StopId);
      Q.SetIncludeSubAccountsInInterval(false);
      Q.SetFinancialYearUniqueId(Data.FYUniqueId);
      Q.SetSortOrder(AccountsManagerInterfaceUnit.TAccountSortOrder.kNr);
      Accounts = Self.FAM.GetAccountList(Q);
      TAccountFieldDataProviderItem.AddAccountBalances(ref Data, Accounts, Kind, ref aValue, ref aNoValue);
    }

    /// <summary>
    /// Same as AddRangeValue, but selects the accounts of one account group.
    /// </summary>
    private static void AddGroupValue([global::System.Runtime.InteropServices.InAttribute()] ref TIntervalData Data, [global::System.Runtime.InteropServices.InAttribute()] TAccountFieldDataProviderItem Self, string GroupId, AccountIntervalUnit.TIntervalInfoKind Kind, ref double aValue, ref bool aNoValue)
    {
      AccountsManagerInterfaceUnit.IAccountQuery Q;
      AccountsManagerInterfaceUnit.IAccountList Accounts;
      Q = Self.FAM.NewAccountQuery();
      Q.SetAccountGroupId(GroupId);
      Q.SetFinancialYearUniqueId(Data.FYUniqueId);
      Q.SetSortOrder(AccountsManagerInterfaceUnit.TAccountSortOrder.kNr);
      Accounts = Self.FAM.GetAccountList(Q);
      TAccountFieldDataProviderItem.AddAccountBalances(ref Data, Accounts, Kind, ref aValue, ref aNoValue);
    }

    /// <summary>
    /// Parses the stored interval text and sums each range or group entry for the year at offset
    /// FYear. Only entries the list holds after parsing count, and an empty list gives 0 with
    /// aNoValue true.
    /// </summary>
    internal double GetIntervalValue(TAccountFieldAddress aAddress, out bool aNoValue)
    {
      double Result = default;
      TAccountFieldDataProviderItem.TIntervalData Data = new TAccountFieldDataProviderItem.TIntervalData(aAddress);
      int i;
      
      AccountIntervalUnit.TIntervalInfoList List;
      AccountsManagerInterfaceUnit.IFinancialYearList FYs;
      Result = 0;
      aNoValue = true;
      List = new AccountIntervalUnit.TIntervalInfoList(true);
      try {
        List.Parse(Data.aAddress.FAccountInterval, true);
        if ((List.Count > 0)) {
          FYs = FAM.GetLastXFinancialYearList((Data.aAddress.FYear + 1));
          // Too few years for the offset leaves the result at 0 with aNoValue true.
          if ((FYs.GetCount() > Data.aAddress.FYear)) {
            Data.FYUniqueId = FYs.GetFinancialYear(Data.aAddress.FYear).GetUniqueId();
            for (i = 0; (i <= (List.Count - 1)); i++) {
              if ((List.get_Intervals(i) is AccountIntervalUnit.TIntervalInfo)) {
                TAccountFieldDataProviderItem.AddRangeValue(ref Data, this, ((AccountIntervalUnit.TIntervalInfo)(List.get_Intervals(i))).StartId, ((AccountIntervalUnit.TIntervalInfo)(List.get_Intervals(i))).StopId, List.get_Intervals(i).Kind, ref Result, ref aNoValue);
              }
              else {
                // Entries that are neither ranges nor groups add nothing.
                if ((List.get_Intervals(i) is AccountIntervalUnit.TGroupIntervalInfo)) {
                  TAccountFieldDataProviderItem.AddGroupValue(ref Data, this, ((AccountIntervalUnit.TGroupIntervalInfo)(List.get_Intervals(i))).GroupId, List.get_Intervals(i).Kind, ref Result, ref aNoValue);
                }
              }
            }
          }
        }
      }
      finally {
        List.Free();
      }
      return Result;
    }
    
    /// <summary>
    /// Dispatches on the address kind; any other kind gives 0 with aNoValue true. The sign flip is
    /// applied only when some value was found.
    /// </summary>
    internal double GetValue(TAccountFieldAddress aAddress, out bool aNoValue)
    {
      double Result;
      if ((aAddress.Kind == SelectAccountsFrameUnit.TSelectAccountsFrame.TKind.kAccounts)) {
        Result = GetAccountValue(aAddress, out aNoValue);
      }
      else {
        if ((aAddress.Kind == SelectAccountsFrameUnit.TSelectAccountsFrame.TKind.kInterval)) {
          Result = GetIntervalValue(aAddress, out aNoValue);
        }
        else {
          Result = 0;
          aNoValue = true;
        }
      }
      if (!aNoValue && aAddress.FChangeSign) {
        Result = -Result;
      }
      return Result;
    }
    
    internal void PatchAddress(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, TAccountFieldAddress Address)
    {
    }
    
    public TAccountFieldDataProviderItem(AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager)
    {
      this.FAM = aAccountsManager;
    }
    
    public object GetAsObject()
    {
      object Result;
      Result = this;
      return Result;
    }
    
    /// <summary>
    /// Only the exact, case-sensitive id "AFA" is claimed by this provider.
    /// </summary>
    public bool HandleFactoryId(string FactoryId)
    {
      bool Result;
      Result = String.Equals(FactoryId, "AFA");
      return Result;
    }
    
    /// <summary>
    /// Section data is not accepted: both section calls throw, with the section text in the
    /// message.
    /// </summary>
    public bool InitSectionData(string SectionData)
    {
      throw new Exception(SysUtils.Format("Call to TAccountFieldDataProviderItem.InitSectionData(\"%s\")", new object[] {
                      SectionData}));
    }
    
    public bool DoneSectionData(string SectionData)
    {
      throw new Exception(SysUtils.Format("Call to TAccountFieldDataProviderItem.DoneSectionData(\"%s\")", new object[] {
                      SectionData}));
    }
    
    /// <summary>
    /// Computes the full value only to learn whether any balance matched; the value itself is
    /// discarded.
    /// </summary>
    public bool AnythingIn(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address, bool EmptyIsAnything = false)
    {
      bool Result;
      bool NoValue;
      GetValue(((TAccountFieldAddress)(Address.GetAsObject())), out NoValue);
      Result = !NoValue;
      return Result;
    }
    
    public bool ValueAsBoolean(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
    {
      bool Result = default;
      return Result;
    }
    
    public TDateTime ValueAsDateTime(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
    {
      Borland.Delphi.TDateTime Result = default;
      return Result;
    }
    
    public double ValueAsFloat(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
    {
      double Result = default;
      bool NoValue;
      // The no-value flag is dropped here, so a selection that matched nothing reads as 0.
      Result = GetValue(((TAccountFieldAddress)(Address.GetAsObject())), out NoValue);
      return Result;
    }
    
    public int ValueAsInteger(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
    {
      int Result = default;
      return Result;
    }
    
    public string ValueAsString(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
    {
      string Result = "";
      return Result;
    }
    
    public CyveviaAddressInterfaceUnit.TAddressType ValueType(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
    {
      // Every address is reported as a float, so readers take its value from ValueAsFloat.
      CyveviaAddressInterfaceUnit.TAddressType Result = CyveviaAddressInterfaceUnit.TAddressType.atFloat;
      return Result;
    }
    
    public LoopIteratorInterfaceUnit.ILoopIterator GetLoopIterator(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress LoopAddress)
    {
      TAccountFieldAddress AFA;
      LoopIteratorInterfaceUnit.ILoopIterator Result = default;
      AFA = ((TAccountFieldAddress)(LoopAddress.GetAsObject()));
      this.PatchAddress(PrevLoopIterators, ProviderDefaultList, AFA);
      return Result;
    }
  }
}
