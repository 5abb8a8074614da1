/*
 * TSelectAccountsFrame lets the user choose accounts either by picking them in
 * AccountsListComponent or by typing an interval into IntervalEdit. A radio button pair selects
 * the mode. TData carries both the display settings going in and the chosen selection coming out.
 * Init must run first: it lays out the panels, configures the list from TData, restores the
 * earlier selection in InitSelection, then calls UpdateUI. GetData and GetEmptyData later write
 * the mode and the selection back into a TData. TData owns its id list and frees it when the list
 * is replaced or disposed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CYVEVIAMessagesUnit;
using AccountsManagerUIInterfaceUnit;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerUIComponents;

namespace SelectAccountsFrameUnit
{
    using __DelphiType = System.Type;

    [TUnitName("SelectAccountsFrameUnit")]
    public class TSelectAccountsFrame : TFrame
    {
        /// <summary>
        /// With kAccounts the selection lives in TData.AccountIds; with kInterval it lives in
        /// AccountInterval.
        /// </summary>
        public enum TKind : byte {kAccounts, kInterval};

        public AccountsManagerUIComponents.TAccountsListComponent AccountsListComponent;
        public TPanel IntervalPanel;
        public TRadioButton SelectIntervalRadioButton;
        public TEdit IntervalEdit;
        public TRadioButton SelectAccountsRadioButton;
        public TButton ChartOfAccountsButton;
        public TPanel InfoPanel;
        public TLabel Label1;
        public TLabel Label2;
        public TLabel Label3;
        public TLabel Label4;
        public TLabel Label5;
        public TCheckBox ShowEmptyAccountsCheckBox;
        /// <summary>
        /// Set by Init. When it is null, the chart button is hidden and its click does nothing.
        /// </summary>
        internal IChartOfAccounts FCOA;

        public TSelectAccountsFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// A new TData has Kind at its first value, kAccounts, and AccountInterval null until a
        /// caller assigns them.
        /// </summary>
        public class TData : IDisposable
        {
          internal TStringList FAccountIds;
          public bool ShowIncome;
          public bool ShowBalance;
          public bool SingelSelection;
          public bool ShowNegativeButton;
          public bool ShowInterval;
          public bool ShowInfoText;
          public int FinancialYearuniqueId;
          public string AccountsDoesNotExistsMsg;
          public TAdjustAccountValuesEvent OnAdjustAccountValues;

          public TKind Kind;
          public string AccountInterval;
          public bool ChangeSign;
          protected internal bool Disposed_;
          /// <summary>
          /// TData takes over the list it is given: the list it currently holds is freed first, and
          /// then Value is stored as is.
          /// </summary>
          internal void SetAccountIds([System.Runtime.InteropServices.InAttribute()] TStringList Value)
          {
            if (FAccountIds != null)
                {
                    {
                        Object LAccountIds = FAccountIds;
                        SysUtils.FreeAndNil(ref LAccountIds);
                        FAccountIds = LAccountIds as TStringList;
                    }
                }
            FAccountIds = Value;
          }

          [Browsable(false)]
          public TStringList AccountIds
          {
            // Returns the held list itself, so a caller must not free it while this TData still
            // owns it.
            get
            {
              TStringList result = FAccountIds;
              return result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set
            {
              SetAccountIds(value);
            }
          }

          public TData(bool aShowIncome, bool aShowBalance, bool aSingelSelection, bool aShowNegativeButton, bool aShowInterval, bool aShowInfoText, int aFinancialYearuniqueId)
          {
            this.ShowIncome = aShowIncome;
            this.ShowBalance = aShowBalance;
            this.SingelSelection = aSingelSelection;
            this.ShowNegativeButton = aShowNegativeButton;
            this.ShowInterval = aShowInterval;
            this.ShowInfoText = aShowInfoText;
            this.FinancialYearuniqueId = aFinancialYearuniqueId;
            this.FAccountIds = new TStringList();
          }

          /// <summary>
          /// Disposed_ makes a second call do nothing. FreeAndNil leaves FAccountIds null
          /// afterwards.
          /// </summary>
          public virtual void Dispose()
          {
            if (!Disposed_)
            {
                Object LAccountIds = this.FAccountIds;
                SysUtils.FreeAndNil(ref LAccountIds);
                this.FAccountIds = LAccountIds as TStringList;
                Disposed_ = true;
            }
          }

          #region DelphiObject
          public void Free()
              { TObjectHelper.Free(this); }

          public __DelphiType ClassType()
              { return TObjectHelper.ClassType(this); }
          public static string ClassName(__DelphiType Self)
              { return TObjectHelper.ClassName(Self); }
          public static bool ClassNameIs(__DelphiType Self, string Name)
              { return TObjectHelper.ClassNameIs(Self, Name); }
          public static __DelphiType ClassParent(__DelphiType Self)
              { return TObjectHelper.ClassParent(Self); }
          public static System.Type ClassInfo(__DelphiType Self)
              { return TObjectHelper.ClassInfo(Self); }
          public static bool InheritsFrom(__DelphiType Self, __DelphiType AClass)
              { return TObjectHelper.InheritsFrom(Self, AClass); }
          public static System.Reflection.MemberInfo MethodAddress(__DelphiType Self, string AName)
              { return TObjectHelper.MethodAddress(Self, AName); }
          public static string MethodName(__DelphiType Self, System.Reflection.MemberInfo ACode)
              { return TObjectHelper.MethodName(Self, ACode); }
          public Object FieldAddress(string AName)
              { return TObjectHelper.FieldAddress(this, AName); }
          public void Dispatch(ref Object Message)
              { TObjectHelper.Dispatch(this, ref Message); }
          #endregion DelphiObject
        }

        public void SelectIntervalRadioButtonClick(Object Sender)
        {
            UpdateUI();
        }

        /// <summary>
        /// After enabling the list, the current interval text is handed to the list so it builds
        /// its selection from that text, and the choice carries over into accounts mode.
        /// </summary>
        public void SelectAccountsRadioButtonClick(Object Sender)
        {
            UpdateUI();
            AccountsListComponent.SetSelectedAccountsWithInterval(IntervalEdit.Text);
        }

        public void ChartOfAccountsButtonClick(Object Sender)
        {
            if (FCOA != null)
                { FCOA.ShowList(""); }
        }

        /// <summary>
        /// The selection is read before the zero-account filter changes and assigned back
        /// afterwards, so the chosen ids are kept across the switch. The list obtained from the
        /// getter is freed here.
        /// </summary>
        public void ShowEmptyAccountsCheckBoxClick(Object Sender)
        {
            TStringList LSelectedAccounts = AccountsListComponent.SelectedAccountIds;
            AccountsListComponent.HideZeroAccounts = !ShowEmptyAccountsCheckBox.Checked;
            AccountsListComponent.SelectedAccountIds = LSelectedAccounts;
            LSelectedAccounts.Free();
        }

		/// <summary>
		/// Restores an earlier selection. The empty-selection check and warning only run when
		/// AccountsDoesNotExistsMsg is set. In accounts mode the ids are applied directly. In
		/// interval mode the check runs only when an interval is also set, and afterwards the list
		/// selection is cleared.
		/// </summary>
		internal void InitSelection(TData Data)
        {
		    if (Data.Kind == TKind.kAccounts)
		    {
                AccountsListComponent.SelectedAccountIds = Data.AccountIds;
			    if (!String.IsNullOrEmpty(Data.AccountsDoesNotExistsMsg) && (Data.AccountIds.Count > 0))
			    {
                    TStringList LSelectedAccountIds = AccountsListComponent.SelectedAccountIds;
                    // Nothing got selected even though ids were given. The show-empty box is
                    // checked and the ids are applied a second time; if that still selects
                    // nothing, the warning shows the message from TData.
                    if ((LSelectedAccountIds == null) || (LSelectedAccountIds.Count == 0))
    			    {
                        ShowEmptyAccountsCheckBox.Checked = true;
				        AccountsListComponent.SelectedAccountIds = Data.AccountIds;
                        LSelectedAccountIds.Free();
                        LSelectedAccountIds = AccountsListComponent.SelectedAccountIds;
                        if ((LSelectedAccountIds == null) || (LSelectedAccountIds.Count == 0))
					        { TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 2555, Data.AccountsDoesNotExistsMsg, true, "", ""); }
				    }                
                    LSelectedAccountIds.Free();
			    }
		    }
		    else if (!String.IsNullOrEmpty(Data.AccountsDoesNotExistsMsg) && !String.IsNullOrEmpty(Data.AccountInterval))
		    {
			    // The interval is applied to the list only to test whether it selects anything;
			    // the same second try and warning follow.
			    AccountsListComponent.SetSelectedAccountsWithInterval(Data.AccountInterval);
                TStringList LSelectedAccountIds = AccountsListComponent.SelectedAccountIds;
                if ((LSelectedAccountIds == null) || (LSelectedAccountIds.Count == 0))
			    {
				    ShowEmptyAccountsCheckBox.Checked = true;
				    AccountsListComponent.SetSelectedAccountsWithInterval(Data.AccountInterval);
                    LSelectedAccountIds.Free();
                    LSelectedAccountIds = AccountsListComponent.SelectedAccountIds;
                    if ((LSelectedAccountIds == null) || (LSelectedAccountIds.Count == 0))
					    { TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 2555, Data.AccountsDoesNotExistsMsg, true, "", ""); }
			    }
                LSelectedAccountIds.Free();
			    // In interval mode the choice is kept in IntervalEdit, so the trial selection is
			    // removed again.
			    AccountsListComponent.SelectedAccountIds = null;
            }
        }

        /// <summary>
        /// Only the control for the checked radio button is enabled. In interval mode the list
        /// selection is replaced with an empty list.
        /// </summary>
        internal void UpdateUI()
        {
            IntervalEdit.Enabled = SelectIntervalRadioButton.Checked;
            AccountsListComponent.Enabled = SelectAccountsRadioButton.Checked;
            if (SelectIntervalRadioButton.Checked)
                { TStringList LStringList = new TStringList(); AccountsListComponent.SelectedAccountIds = LStringList; LStringList.Free(); }
        }

        /// <summary>
        /// List settings are assigned before InitSelection because the selection is applied against
        /// that configured list.
        /// </summary>
        public void Init(IAccountsManager AM, IChartOfAccounts COA, TData Data)
        {
            FCOA = COA;
            ChartOfAccountsButton.Visible = (FCOA != null);
            IntervalPanel.Visible = Data.ShowInterval;
            IntervalEdit.Text = Data.AccountInterval;
            InfoPanel.Visible = Data.ShowInfoText;
            // The list grows by the height of each hidden panel. For example, a 200-pixel list
            // with a hidden 40-pixel interval panel and a hidden 30-pixel info panel becomes 270
            // pixels.
            int LHeight = AccountsListComponent.Height;
            if (!IntervalPanel.Visible)
	            { LHeight = LHeight + IntervalPanel.Height; }
            if (!InfoPanel.Visible)
	            { LHeight = LHeight + InfoPanel.Height; }
            AccountsListComponent.Height = LHeight;
            // Interval mode is chosen only when the interval panel is shown and Kind is kInterval;
            // in every other case accounts mode is chosen.
            if (Data.ShowInterval && (Data.Kind == TKind.kInterval))
	            { SelectIntervalRadioButton.Checked = true; }
            else
	            { SelectAccountsRadioButton.Checked = true; }

			var oAccountsListComponent = this.AccountsListComponent;
	            oAccountsListComponent.set_OnAdjustAccountValues(Data.OnAdjustAccountValues);
	            oAccountsListComponent.AccountsManager = AM;
	            oAccountsListComponent.FinancialYearUniqueId = Data.FinancialYearuniqueId;
	            oAccountsListComponent.ShowBalanceAccounts = Data.ShowBalance;
	            oAccountsListComponent.ShowIncomeAccounts = Data.ShowIncome;
	            // The filter follows the checkbox as it stands before InitSelection, which may
	            // check the box later.
	            oAccountsListComponent.HideZeroAccounts = !ShowEmptyAccountsCheckBox.Checked;
	            oAccountsListComponent.MultiSelect = !Data.SingelSelection;
		        InitSelection(Data);

            // With the interval panel hidden, the checkbox is moved onto the frame itself and
            // docked at the bottom with margins.
            if (!IntervalPanel.Visible)
            {
                ShowEmptyAccountsCheckBox.Parent = this;
                ShowEmptyAccountsCheckBox.AlignWithMargins = true;
                ShowEmptyAccountsCheckBox.Align = TAlign.alBottom;
            }
            // Runs last so the enabled states, and the clearing of the list in interval mode,
            // match the radio button chosen above.
            UpdateUI();
        }

        /// <summary>
        /// GetEmptyData resets everything and sets Kind from the radio buttons first, so only the
        /// field for the active mode is filled. ChangeSign stays false.
        /// </summary>
        public void GetData(TData Data)
        {
            GetEmptyData(Data);
            if (Data.Kind == TKind.kInterval)
            {
	            Data.AccountInterval = IntervalEdit.Text;
            }
            else
            {
                // The list returned by the component is handed to TData, which frees the empty
                // list GetEmptyData had just stored.
                Data.AccountIds = AccountsListComponent.SelectedAccountIds;
            }
        }

        /// <summary>
        /// Kind comes from the radio buttons, AccountIds gets a new empty list with the old one
        /// freed by the setter, AccountInterval becomes empty, and ChangeSign becomes false.
        /// </summary>
        public void GetEmptyData(TData Data)
        {
            if (SelectIntervalRadioButton.Checked)
                { Data.Kind = TKind.kInterval; }
            else
                { Data.Kind = TKind.kAccounts; }
            Data.AccountIds = new TStringList();

            Data.AccountInterval = "";
            Data.ChangeSign = false;
        }
    }
}
