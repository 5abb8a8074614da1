/*
 * Previews a delimited text file of accounts and balances in a virtual list view, lets the user
 * give each column a role (account number, account name, or an amount for the current or an
 * earlier financial year), and then imports the rows into the accounts manager. LoadFromFile reads
 * the file into FData, drops skipped and short rows, detects the separator and decimal mark, and
 * rebuilds the columns. SetImportColumnKind checks a column each time its role changes and decides
 * whether Import is enabled. ImportButtonClick makes sure enough financial years exist, then
 * queues progress-dialog processes that reset balances, import accounts and import balances, with
 * observers stopped while they run. FIsLoadingFile and FSkipFirstUpDownUpdating stop controls the
 * form updates itself from triggering further reloads.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace TextImportFormUnit
{
	///<summary>Deklareres i DFM som klasse TTextImportForm Egenskaper TUnitName = TextImportFormUnit Objekter ----- OpenDialog = TOpenDialog EmbeddedHelpPanel = TPanel EmbeddedHelpLabel = TLabel EmbeddedHelpBevel = TBevel EmbeddedHelpHeaderLabel = TLabel EmbeddedHelpImagePanel = TPanel EmbeddedHelpImage = TImage Label6 = TLabel Panel2 = TPanel ImportButton = TButton CancelButton = TButton Bevel1 = TBevel Panel1 = TPanel ListView = TListView Panel5 = TPanel Label10 = TLabel Label4 = TLabel OpenButton = TSpeedButton Label5 = TLabel Label7 = TLabel FileNameEdit = TEdit OemCheckBox = TCheckBox FieldSeparatorComboBox = TComboBox OtherFieldSeparatorLabel = TLabel AdjustLineHeightImageList = TImageList OtherFieldSeparatorEdit = TEdit AccountGroupingButton = TButton ShowWarningsButton = TSpeedButton KommaRadioButton = TRadioButton PunktumRadioButton = TRadioButton Label1 = TLabel ImportColumnMenu = TPopupMenu SkipFirstPanel = TPanel SkipFirstEdit = TEdit SkipFirstUpDown = TUpDown</summary>
	[TUnitNameAttribute("TextImportFormUnit")]
	public partial class TTextImportForm : TForm
	{
		/// <summary>
		/// File picker used by OpenButtonClick; its chosen name goes into FileNameEdit, which
		/// LoadFromFile reads from.
		/// </summary>
		public TOpenDialog OpenDialog;
		public TPanel EmbeddedHelpPanel;
		public TLabel EmbeddedHelpLabel;
		public TBevel EmbeddedHelpBevel;
		public TLabel EmbeddedHelpHeaderLabel;
		public TPanel EmbeddedHelpImagePanel;
		public TImage EmbeddedHelpImage;
		public TLabel Label6;
		public TPanel Panel2;
		public TButton ImportButton;
		public TButton CancelButton;
		public TBevel Bevel1;
		public TPanel Panel1;
		/// <summary>
		/// Virtual list view: LoadFromFile sets only Items.Count and ListViewData supplies cell
		/// text from FData, while every column is a TImportColumn carrying its import kind.
		/// </summary>
		public TListView ListView;
		public TPanel Panel5;
		public TLabel Label10;
		public TLabel Label4;
		public TSpeedButton OpenButton;
		public TLabel Label5;
		public TLabel Label7;
		public TEdit FileNameEdit;
		public TCheckBox OemCheckBox;
		/// <summary>
		/// Item order is semicolon, comma, colon, tab, other; GetFieldSeparator, DetectSeparator
		/// and FieldSeparatorComboBoxChange all depend on these indexes.
		/// </summary>
		public TComboBox FieldSeparatorComboBox;
		public TLabel OtherFieldSeparatorLabel;
		public TImageList AdjustLineHeightImageList;
		public TEdit OtherFieldSeparatorEdit;
		public TButton AccountGroupingButton;
		/// <summary>
		/// Made visible by LoadFromFile when any of the three warning lists has entries; clicking
		/// it lists them.
		/// </summary>
		public TSpeedButton ShowWarningsButton;
		public TRadioButton KommaRadioButton;
		public TRadioButton PunktumRadioButton;
		public TLabel Label1;
		/// <summary>
		/// Rebuilt on every header click by ListViewColumnClick, with one item per column kind.
		/// </summary>
		public TPopupMenu ImportColumnMenu;
		public TPanel SkipFirstPanel;
		public TEdit SkipFirstEdit;
		/// <summary>
		/// Holds the number of leading file rows to skip; LoadFromFile reads the count from
		/// SkipFirstEdit, and the edit and up-down are kept in step by the SkipFirst handlers.
		/// </summary>
		public TUpDown SkipFirstUpDown;
		///<summary>Deklareres i Pascal som  FData: TSeparatedStringList</summary>
		internal SeparatedStringList.TSeparatedStringList FData;
		///<summary>Deklareres i Pascal som  FStorageUnit: TMEPStorageUnit</summary>
		internal PelviZo.TMEPStorageUnit FStorageUnit;
		///<summary>Deklareres i Pascal som  FChartOfAccounts: IChartOfAccounts</summary>
		internal AccountsManagerUIInterfaceUnit.IChartOfAccounts FChartOfAccounts;
		///<summary>Deklareres i Pascal som  FAccountsManager: IAccountsManager</summary>
		internal AccountsManagerInterfaceUnit.IAccountsManager FAccountsManager;
		///<summary>Deklareres i Pascal som  FFinancialYears: IFinancialYearList</summary>
		internal AccountsManagerInterfaceUnit.IFinancialYearList FFinancialYears;
		///<summary>Deklareres i Pascal som  FAccountQuery: IAccountQuery</summary>
		internal AccountsManagerInterfaceUnit.IAccountQuery FAccountQuery;
		///<summary>Deklareres i Pascal som  FAccountList: IAccountList</summary>
		internal AccountsManagerInterfaceUnit.IAccountList FAccountList;
		///<summary>Deklareres i Pascal som  FBalanceQuery: IBalanceQuery</summary>
		internal AccountsManagerInterfaceUnit.IBalanceQuery FBalanceQuery;
		///<summary>Deklareres i Pascal som  FBalanceList: IBalanceList</summary>
		internal AccountsManagerInterfaceUnit.IBalanceList FBalanceList;
		///<summary>Deklareres i Pascal som  FDeletedRows: TStringList</summary>
		internal TStringList FDeletedRows;
		///<summary>Deklareres i Pascal som  FWarningMessages: TStringList</summary>
		internal TStringList FWarningMessages;
		///<summary>Deklareres i Pascal som  FDuplicateAccounts: TStringList</summary>
		internal TStringList FDuplicateAccounts;
		/// <summary>
		/// True while LoadFromFile runs, and also set before a new file is opened; it stops
		/// SkipFirstUpDownChangingEx from reloading and stops SetImportColumnKind from auto-fitting
		/// each column.
		/// </summary>
		internal bool FIsLoadingFile;
		/// <summary>
		/// Set when a file is opened and cleared once the "there are warnings" prompt has been
		/// shown, so reloads of the same file do not repeat the prompt.
		/// </summary>
		internal bool FShowWarningMsgDlg;
		///<summary>Deklareres i Pascal som  FDecimalSeparatorInFile: Char</summary>
		internal char FDecimalSeparatorInFile;
		///<summary>Deklareres i Pascal som  FProgressDialog: TProgressDialog</summary>
		internal ProgressDialog.TProgressDialog FProgressDialog;
		/// <summary>
		/// Non-zero while SkipFirstUpDownChangingEx writes the edit text, so SkipFirstEditChange
		/// does not push that text back into the up-down.
		/// </summary>
		internal int FSkipFirstUpDownUpdating;
		/// <summary>
		/// Starting folder for the open dialog when no file name has been entered yet.
		/// </summary>
		internal string FDefaultPath;
		/// <summary>
		/// When true, balances for year index 0 are written to the single period FPeriodIndex
		/// instead of the whole year.
		/// </summary>
		internal bool FIsPeriod;
		internal TDateTime FPeriodStartDate;
		/// <summary>
		/// Date whose containing period GetPeriodIndex looks up in period mode.
		/// </summary>
		internal TDateTime FPeriodEndDate;
		/// <summary>
		/// Period number used by ResetBalancesProgress and ImportBalancesProgress when FIsPeriod is
		/// set.
		/// </summary>
		internal int FPeriodIndex;
		///<summary>Deklareres i DFM som  procedure AccountGroupingButtonClick(Sender: TObject);</summary>
		public void AccountGroupingButtonClick (object Sender)
		{
		}
		
		///<summary>Deklareres i DFM som  procedure OtherFieldSeparatorEditChange(Sender: TObject);</summary>
		public void OtherFieldSeparatorEditChange (object Sender)
		{
			// Trimming means a blank or whitespace-only custom separator does not trigger a
			// reload.
			if (! (string.IsNullOrEmpty (Borland.Vcl.Units.SysUtils.Trim (OtherFieldSeparatorEdit.Text))))
			{
				// No separator detection here, so the "other" choice stays selected while the file
				// is parsed again.
				LoadFromFile (false, true);
			}
		}
		
		///<summary>Deklareres i DFM som  procedure OpenButtonClick(Sender: TObject);</summary>
		public void OpenButtonClick (object Sender)
		{
			// Starts the dialog in the folder of the current file, or in FDefaultPath when no file
			// has been chosen.
			if (! (string.IsNullOrEmpty (FileNameEdit.Text)))
			{
				OpenDialog.InitialDir = Borland.Vcl.Units.SysUtils.ExtractFilePath (FileNameEdit.Text);
			}
			else
			{
				OpenDialog.InitialDir = FDefaultPath;
			}
			OpenDialog.FileName = FileNameEdit.Text;
			if (OpenDialog.Execute (Borland.Vcl.Units.Forms.Application.MainFormHandle))
			{
				// A freshly opened file may show its warnings prompt once; FIsLoadingFile is
				// raised before the skip count is reset so that the up-down change does not reload
				// the previous file.
				FShowWarningMsgDlg = true;
				FIsLoadingFile = true;
				SkipFirstUpDown.Position = 0;
				FileNameEdit.Text = OpenDialog.FileName;
				// Reloads with separator detection and automatic dropping of short rows.
				LoadFromFile (true, true);
			}
		}
		
		///<summary>Deklareres i DFM som  procedure ImportButtonClick(Sender: TObject);</summary>
		public void ImportButtonClick (object Sender)
		{
			// Created only when needed by the first loop and freed in the final finally block.
			TStringList YearsToNullify = default;
			// The account number column is mandatory; without it an ETextImportException stops the
			// import before anything is changed.
			if (! (IsColumnChoosen (TImportColumnKind.icAccountNo)))
			{
				throw new ETextImportException ("Kolonne for kontonr må angis!");
			}
			TImportColumnKind Kind;
			ProgressDialog.TProcess Process;
			int YearIndex;
			int AmountOfColumnsChosen;
			// Counts the amount columns chosen; used to word the overwrite prompt and to decide
			// whether storage is marked changed.
			AmountOfColumnsChosen = 0;
			int FirstChosenImportColumnYeareIndex;
			FirstChosenImportColumnYeareIndex = 0;
			string S;
			int FirstPreviousYearIndex;
			FirstPreviousYearIndex = 0;
			// Walks from the oldest amount kind down to icAmountThisYear, stopping when Kind
			// reaches icAccountName.
			Kind = TImportColumnKind.icAmountPreviousYear9;
			do
			{
				YearIndex = TextImportFormUnit.Units.TextImportFormUnit.ImportColumnYearIndex[(int) Kind];
				if (IsColumnChoosen (Kind))
				{
					if (FirstChosenImportColumnYeareIndex == 0)
					{
						// Set only for the first, oldest chosen kind: kind minus two is one more
						// than the kind-minus-three year offset that GetColumnText uses, so it is
						// the number of financial years needed. For example, ordinal 6 gives
						// offset 3 and requires four years.
						FirstChosenImportColumnYeareIndex = (int) Kind - 2;
					}
					if (FirstPreviousYearIndex == 0)
					{
						// Once the oldest chosen year is known (and its year index is non-zero),
						// each newer amount kind that is not chosen has its year index added to
						// YearsToNullify. For example, with PreviousYear3 and ThisYear chosen, the
						// indexes of PreviousYear2 and PreviousYear1 are listed.
						FirstPreviousYearIndex = YearIndex;
					}
					++AmountOfColumnsChosen;
				}
				else if (FirstPreviousYearIndex > 0)
				{
					if (YearsToNullify == null)
					{
						YearsToNullify = new TStringList ();
					}
					YearsToNullify.Add (Borland.Vcl.Units.SysUtils.IntToStr (YearIndex));
				}
				Kind -= 1;
			}
			while (! (Kind == TImportColumnKind.icAccountName));
			try
			{
				// Repeats until enough financial years exist; each pass opens the year dialog with
				// the shortfall in its message. GetFinancialYears is called again each time so
				// counts reflect what the dialog added.
				while (FirstChosenImportColumnYeareIndex > GetFinancialYears ().Count)
				{
					S = Borland.Vcl.Units.SysUtils.Format ("Du må opprette/legge til %0:s regnskapsperiode(r).", new object [] {Borland.Vcl.Units.SysUtils.IntToStr (FirstChosenImportColumnYeareIndex - GetFinancialYears ().Count)});
					// Closing the year dialog without accepting aborts the import, though the
					// finally block below still runs.
					if (!(UpdateFinancialYearFormUnit.TUpdateFinancialYearForm.ShowDlg (GetFinancialYears (), false, false, S)))
					{
						return ;
					}
					if (FirstChosenImportColumnYeareIndex > GetFinancialYears ().Count)
					{
						// If still short after the dialog, OK goes round the loop again and Cancel
						// aborts.
						if (Borland.Vcl.Units.Dialogs.MessageDlg (Borland.Vcl.Units.SysUtils.Format ("For få perioder ble registrert. Du må registere %0:s regnskapsperiode(r).", new object [] {Borland.Vcl.Units.SysUtils.IntToStr (FirstChosenImportColumnYeareIndex)}), TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel, 0) == (int) TModalResult.mrCancel)
						{
							return ;
						}
					}
				}
			}
			finally
			{
				// Runs on the early returns too: FFinancialYears is reloaded with the last
				// max(needed, existing) years, and each column's kind is applied again so amount
				// captions show the reloaded years' end dates.
				FFinancialYears = AMUIUtilitiesUnit.TAMUIUtilities.GetLastXFinancialYearList (AMUIUtilitiesUnit.TAMUIUtilities.MetaClass.Instance, FStorageUnit, Borland.Vcl.Units.Math.Max (FirstChosenImportColumnYeareIndex, GetFinancialYears ().Count), null);
				for (int ColumnIndex = 0; ColumnIndex < ListView.Columns.Count; ColumnIndex++)
				{
					TImportColumn Column;
					Column = (TImportColumn) ListView.Columns.get_Items (ColumnIndex);
					SetImportColumnKind (Column, Column.Kind);
				}
			}
			// Scans upward from the current year. The first chosen year that already has balances
			// triggers a single confirmation; Cancel aborts, and Yes ends the scan so one answer
			// covers all chosen years.
			Kind = TImportColumnKind.icAmountThisYear;
			do
			{
				if (IsColumnChoosen (Kind))
				{
					YearIndex = TextImportFormUnit.Units.TextImportFormUnit.ImportColumnYearIndex[(int) Kind];
					if (FAccountsManager.AnyBalancesExist (FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId (), false))
					{
						S = Borland.Vcl.Units.StrUtils.IfThen (AmountOfColumnsChosen == 1, "Året er allerede opprettet. Vil du erstatte saldobalansen for den valgte perioden?", "Året er allerede opprettet. Vil du erstatte saldobalansen for de valgte periodene?");
						if (Borland.Vcl.Units.Dialogs.MessageDlg (S, TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbCancel, 0) == (int) TModalResult.mrCancel)
						{
							return ;
						}
						break;
					}
				}
				Kind += 1;
			}
			while (Kind <= TImportColumnKind.icAmountPreviousYear9);
			// Reset processes are queued only when accounts already exist. There is one per chosen
			// year, oldest first, and each steps once per account in FAccountList, zeroing closing
			// balances before new values are written.
			if (FAccountList.GetCount () > 0)
			{
				Kind = TImportColumnKind.icAmountPreviousYear9;
				do
				{
					if (IsColumnChoosen (Kind))
					{
						YearIndex = TextImportFormUnit.Units.TextImportFormUnit.ImportColumnYearIndex[(int) Kind];
						// A TImportProcess carries Kind and YearIndex so the shared progress
						// handlers know which column and year they serve.
						Process = FProgressDialog.Processes.Add (TImportProcess.MetaClass.Instance);
						Process.Count = FAccountList.GetCount ();
						Process.Text = Borland.Vcl.Units.SysUtils.Format ("Nullstiller saldobalanse for %0:s...", new object [] {GetFinancialYearColumnText (YearIndex)});
						Process.OnProgress = ResetBalancesProgress;
						((TImportProcess) Process).Kind = Kind;
						((TImportProcess) Process).YearIndex = YearIndex;
					}
					Kind -= 1;
				}
				while (! (Kind == TImportColumnKind.icAccountName));
			}
			// Account import is queued after the resets and before every balance process, so
			// accounts exist when their balances are looked up; it steps once per FData row and
			// refreshes the lists when finished.
			Process = FProgressDialog.Processes.Add ();
			Process.Count = FData.Count;
			Process.Text = "Importerer kontoer...";
			Process.OnProgress = ImportAccountsProgress;
			Process.OnFinished = ImportAccountsFinished;
			// Queues one balance import per chosen year, oldest first. For a year listed in
			// YearsToNullify, a one-step TBalanceFixProcess is queued instead; it captures the
			// balances to restore at queue time, before any process has run.
			Kind = TImportColumnKind.icAmountPreviousYear9;
			do
			{
				YearIndex = TextImportFormUnit.Units.TextImportFormUnit.ImportColumnYearIndex[(int) Kind];
				if (IsColumnChoosen (Kind))
				{
					Process = FProgressDialog.Processes.Add (TImportProcess.MetaClass.Instance);
					Process.Count = FData.Count;
					Process.Text = Borland.Vcl.Units.SysUtils.Format ("Importerer saldobalanse for %0:s...", new object [] {GetFinancialYearColumnText (YearIndex)});
					Process.OnProgress = ImportBalancesProgress;
					((TImportProcess) Process).Kind = Kind;
					((TImportProcess) Process).YearIndex = YearIndex;
				}
				else if (YearsToNullify != null)
				{
					// The list holds IntToStr values, so membership is tested by the string form
					// of the year index.
					if (YearsToNullify.IndexOf (Borland.Vcl.Units.SysUtils.IntToStr (YearIndex)) > -1)
					{
						Process = FProgressDialog.Processes.Add (TBalanceFixProcess.MetaClass.Instance);
						Process.Count = 1;
						((TBalanceFixProcess) Process).GetBalancesToRestore (FAccountsManager, FAccountList);
						Process.Text = "...";
						Process.OnProgress = ((TBalanceFixProcess) Process).RestoreSomeBalancesFix;
						((TBalanceFixProcess) Process).YearUniqueId = FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId ();
					}
				}
				Kind -= 1;
			}
			while (! (Kind == TImportColumnKind.icAccountName));
			// Observers stay stopped for the whole run and are restarted in the outer finally,
			// even if Execute raises.
			FAccountsManager.StopObservers ();
			try
			{
				try
				{
					FProgressDialog.Text = "Klargjør for import...";
					// The form closes with mrOk only when the progress dialog reports success;
					// ShowDlg then returns the file name.
					if (FProgressDialog.Execute ())
					{
						ModalResult = TModalResult.mrOk;
					}
				}
				finally
				{
					// Runs even when the dialog fails or is cancelled, because earlier processes
					// may already have changed balances.
					if (AmountOfColumnsChosen > 0)
					{
						FStorageUnit.SetAnythingChanged (true);
					}
				}
			}
			finally
			{
				YearsToNullify?.Free ();
				FAccountsManager.StartObservers ();
			}
		}
		
		///<summary>Deklareres i DFM som  procedure HelpButtonClick(Sender: TObject);</summary>
		public void HelpButtonClick (object Sender)
		{
		}
		
		///<summary>Deklareres i DFM som  procedure FieldSeparatorComboBoxChange(Sender: TObject);</summary>
		public void FieldSeparatorComboBoxChange (object Sender)
		{
			// Index 4 is the "other" entry, the same index GetFieldSeparator reads the custom text
			// for.
			OtherFieldSeparatorLabel.Visible = FieldSeparatorComboBox.ItemIndex == 4;
			OtherFieldSeparatorEdit.Visible = OtherFieldSeparatorLabel.Visible;
			if (FieldSeparatorComboBox.ItemIndex == 4)
			{
				// No reload yet; OtherFieldSeparatorEditChange reloads once a character is typed.
				OtherFieldSeparatorEdit.SetFocus ();
			}
			else
			{
				LoadFromFile (false, true);
			}
		}
		
		///<summary>Deklareres i DFM som  procedure FormKeyDown(Sender: TObject; var Key: Word; Shift: TShiftState);</summary>
		public void FormKeyDown (object Sender, ref ushort Key, TShiftState Shift)
		{
			// 112 is the F1 virtual key; help opens only when no modifier key is held.
			if ((Key == 112) && (Shift == new TShiftState ()))
			{
				HelpButtonClick (Sender);
			}
		}
		
		///<summary>Deklareres i DFM som  procedure OemCheckBoxClick(Sender: TObject);</summary>
		public void OemCheckBoxClick (object Sender)
		{
			LoadFromFile (false, true);
		}
		
		///<summary>Deklareres i DFM som  procedure OtherFieldSeparatorEditExit(Sender: TObject);</summary>
		public void OtherFieldSeparatorEditExit (object Sender)
		{
			// Leaving the custom edit empty falls back to the first entry (semicolon) and reloads
			// through FieldSeparatorComboBoxChange.
			if (string.IsNullOrEmpty (Borland.Vcl.Units.SysUtils.Trim (OtherFieldSeparatorEdit.Text)))
			{
				FieldSeparatorComboBox.ItemIndex = 0;
				FieldSeparatorComboBoxChange (null);
			}
		}
		
		///<summary>Deklareres i DFM som  procedure FormDestroy(Sender: TObject);</summary>
		public void FormDestroy (object Sender)
		{
			FData.Free ();
			FDeletedRows.Free ();
			FWarningMessages.Free ();
			FDuplicateAccounts.Free ();
		}
		
		///<summary>Deklareres i DFM som  procedure ListViewData(Sender:  TObject; Item: TListItem);</summary>
		public void ListViewData (object Sender, TListItem Item)
		{
			// Called by the virtual list view for each row it draws; the row index is a position
			// in FData after skipped and short rows were removed.
			int CurrentRow;
			CurrentRow = Item.Index;
			for (int ColumnIndex = 0; ColumnIndex < ListView.Columns.Count; ColumnIndex++)
			{
				TImportColumn Column;
				Column = (TImportColumn) ListView.Columns.get_Items (ColumnIndex);
				string ColumnText;
				if (Column.Kind == TImportColumnKind.icAccountNo)
				{
					// Account numbers appear without leading zeros, as the import handlers store
					// them.
					ColumnText = RemoveLeadingZeros (TTextImportForm.GetString (this, CurrentRow, ColumnIndex));
				}
				else if (Column.Kind >= TImportColumnKind.icAmountThisYear)
				{
					// Amounts are parsed with the file's decimal mark and shown with %n; a value
					// that cannot be parsed is shown as zero here instead of raising as
					// GetDataAsCurrency does.
					Currency Value;
					if (TryStrToCurr (TTextImportForm.GetString (this, CurrentRow, ColumnIndex), out Value))
					{
						ColumnText = Borland.Vcl.Units.SysUtils.Format ("%n", new object [] {Value});
					}
					else
					{
						ColumnText = Borland.Vcl.Units.SysUtils.Format ("%n", new object [] {0.0});
					}
				}
				else
				{
					ColumnText = Borland.Vcl.Units.SysUtils.Trim (TTextImportForm.GetString (this, CurrentRow, ColumnIndex));
				}
				if (ColumnIndex == 0)
				{
					Item.Caption = ColumnText;
				}
				else
				{
					// Column n maps to SubItems n-1, so SubItems is padded with empty strings
					// until that slot exists.
					while (Item.SubItems.Count < ColumnIndex)
					{
						Item.SubItems.Add ("");
					}
					Item.SubItems.set_Strings (ColumnIndex - 1, ColumnText);
				}
			}
		}
		
		///<summary>Deklareres i DFM som  procedure IgnoreEmptyValuesCheckBoxClick(Sender:  TObject);</summary>
		public void IgnoreEmptyValuesCheckBoxClick (object Sender)
		{
			LoadFromFile (false, true);
		}
		
		///<summary>Deklareres i DFM som  procedure FormCreate(Sender: TObject);</summary>
		public void FormCreate (object Sender)
		{
		}
		
		///<summary>Deklareres i DFM som  procedure ListViewColumnClick(Sender: TObject; Column: TListColumn);</summary>
		public void ListViewColumnClick (object Sender, TListColumn Column)
		{
			// The menu is rebuilt on each click with one item per kind from icNoImport to
			// icAmountPreviousYear9. The column's current kind is checked, and each item remembers
			// its column and kind for ImportColumnMenuItemClick.
			ImportColumnMenu.Items.Clear ();
			TImportColumnMenuItem MenuItem;
			TImportColumnKind Kind = TImportColumnKind.icNoImport;
			do
			{
				MenuItem = new TImportColumnMenuItem (ImportColumnMenu);
				MenuItem.Caption = GetColumnText (Kind);
				MenuItem.Column = (TImportColumn) Column;
				MenuItem.Kind = Kind;
				MenuItem.Checked = ((TImportColumn) Column).Kind == Kind;
				MenuItem.OnClick = ImportColumnMenuItemClick;
				ImportColumnMenu.Items.Add (MenuItem);
				Kind += 1;
			}
			while (Kind <= TImportColumnKind.icAmountPreviousYear9);
			// The menu's left edge is the list's client origin in screen coordinates plus the
			// widths of all columns before the clicked one; its top is moved below the header by
			// the header window's height.
			TPoint P = ListView.ClientToScreen (Borland.Vcl.Units.Types.Point (0, 0));
			for (int X = 0; X < Column.Index; X++)
			{
				P.X = P.X + ListView.Columns.get_Items (X).Width;
			}
			TRect R;
			Borland.Vcl.Units.Windows.GetWindowRect (Borland.Vcl.Units.CommCtrl.ListView_GetHeader (ListView.Handle), out R);
			P.Y = P.Y + (R.Bottom - R.Top);
			ImportColumnMenu.Popup (P.X, P.Y);
		}
		
		///<summary>Deklareres i DFM som  procedure ShowWarningsButtonClick(Sender: TObject);</summary>
		public void ShowWarningsButtonClick (object Sender)
		{
			// Builds one message: general warnings first, then duplicate account numbers under a
			// heading, then rows dropped for having too few columns.
			string Text = default;
			for (int i = 0; i < FWarningMessages.Count; i++)
			{
				Text += FWarningMessages.get_Strings (i) + "\r\n";
			}
			if (FDuplicateAccounts.Count > 0)
			{
				Text += "\r\n" + "Følgende kontoer finnes flere ganger i filen, og siste verdi vil overskrive første hvis importen gjennomføres:" + "\r\n";
				for (int i = 0; i < FDuplicateAccounts.Count; i++)
				{
					Text += FDuplicateAccounts.get_Strings (i) + "\r\n";
				}
			}
			if (FDeletedRows.Count > 0)
			{
				Text += "\r\n" + "Følgende linjer ble utelatt fordi de hadde færre enn 3 kolonner: " + "\r\n";
			}
			for (int i = 0; i < FDeletedRows.Count; i++)
			{
				Text += FDeletedRows.get_Strings (i) + "\r\n";
			}
			Borland.Vcl.Units.Dialogs.MessageDlg (Text, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, 0);
		}
		
		///<summary>Deklareres i DFM som  procedure FormShow(Sender: TObject);</summary>
		public void FormShow (object Sender)
		{
			// Showing the form opens the file dialog straight away.
			Width = 550;
			OpenButtonClick (Borland.Vcl.Units.Variants.Null ());
		}
		
		///<summary>Deklareres i DFM som  procedure ListViewSelectItem(Sender: TObject; Item: TListItem; Selected: Boolean);</summary>
		public void ListViewSelectItem (object Sender, TListItem Item, bool Selected)
		{
			// The hint gives a 1-based line number counted within FData, that is, after skipped
			// rows were removed.
			if ((Item != null))
			{
				ListView.Hint = Borland.Vcl.Units.SysUtils.Format ("Linje nummer: %0:s", new object [] {Borland.Vcl.Units.SysUtils.IntToStr (Item.Index + 1)});
			}
		}
		
		///<summary>Deklareres i DFM som  procedure RadioButtonClick(Sender: TObject);</summary>
		public void RadioButtonClick (object Sender)
		{
			// Invalidating makes ListViewData parse amounts again with the new decimal mark.
			if ((KommaRadioButton.Checked))
			{
				FDecimalSeparatorInFile = ',';
			}
			else
			{
				FDecimalSeparatorInFile = '.';
			}
			ListView.Invalidate ();
		}
		
		///<summary>Deklareres i DFM som  procedure SkipFirstEditKeyPress(Sender: TObject; var Key: Char);</summary>
		public void SkipFirstEditKeyPress (object Sender, ref char Key)
		{
			char C;
			C = Key;
			// Backspace and the digits are allowed; ':' follows '9', so C >= ':' rejects anything
			// above the digits, and setting Key to '\0' discards the character.
			if (C != '\b')
			{
				if ((C < '0') || (C >= ':'))
				{
					Key = '\0';
				}
			}
		}
		
		///<summary>Deklareres i DFM som  procedure SkipFirstEditExit(Sender: TObject);</summary>
		public void SkipFirstEditExit (object Sender)
		{
			// Text that is not a number becomes 0, and the edit is then rewritten from Position so
			// it shows the value the up-down actually holds.
			SkipFirstUpDown.Position = (short) Borland.Vcl.Units.SysUtils.StrToIntDef (SkipFirstEdit.Text, 0);
			SkipFirstEdit.Text = Borland.Vcl.Units.SysUtils.IntToStr (SkipFirstUpDown.Position);
		}
		
		///<summary>Deklareres i DFM som  procedure SkipFirstEditChange(Sender: TObject);</summary>
		public void SkipFirstEditChange (object Sender)
		{
			// Skips updating while SkipFirstUpDownChangingEx is writing the edit, avoiding a
			// feedback loop between the two controls.
			if (FSkipFirstUpDownUpdating == 0)
			{
				if (string.IsNullOrEmpty (SkipFirstEdit.Text))
				{
					SkipFirstUpDown.Position = 0;
				}
				else
				{
					SkipFirstUpDown.Position = (short) Borland.Vcl.Units.SysUtils.StrToIntDef (SkipFirstEdit.Text, 0);
				}
			}
		}
		
		///<summary>Deklareres i DFM som  procedure SkipFirstUpDownChangingEx(Sender: TObject; var AllowChange: Boolean; NewValue: SmallInt; Direction: TUpDownDirection);</summary>
		public void SkipFirstUpDownChangingEx (object Sender, ref bool AllowChange, short NewValue, TUpDownDirection Direction)
		{
			// The counter guards SkipFirstEditChange. Negative values are ignored, and outside
			// file loading the file is reloaded with AutoSkipRows false, so short rows among the
			// first five are kept rather than dropped.
			++FSkipFirstUpDownUpdating;
			try
			{
				if (NewValue >= 0)
				{
					SkipFirstEdit.Text = Borland.Vcl.Units.SysUtils.IntToStr (NewValue);
					if (! (FIsLoadingFile))
					{
						LoadFromFile (false, false);
					}
				}
			}
			finally
			{
				--FSkipFirstUpDownUpdating;
			}
		}
		
		///<summary>Deklareres i DFM som  procedure SkipFirstEditKeyDown(Sender: TObject; var Key: Word; Shift: TShiftState);</summary>
		public void SkipFirstEditKeyDown (object Sender, ref ushort Key, TShiftState Shift)
		{
			// Up and Down arrows step the skip count; Key is cleared so the edit does not handle
			// the key itself.
			if (Key == Borland.Vcl.Units.Windows.VK_UP)
			{
				SkipFirstUpDown.Position = (short) (SkipFirstUpDown.Position + 1);
				Key = 0;
			}
			if (Key == Borland.Vcl.Units.Windows.VK_DOWN)
			{
				SkipFirstUpDown.Position = (short) (SkipFirstUpDown.Position - 1);
				Key = 0;
			}
		}
		
		///<summary>Deklareres i Pascal som  function GetAccountType(AccountId: String): TAccountType;</summary>
		internal AccountsManagerInterfaceUnit.TAccountType GetAccountType (string AccountId)
		{
			// A first character from '3' to '9' (':' follows '9') gives atIncomeStatement; an
			// empty id or any other first character leaves the enum's default value.
			AccountsManagerInterfaceUnit.TAccountType Result = default;
			if (! (string.IsNullOrEmpty (AccountId)))
			{
				char FirstAccountIdChar;
				FirstAccountIdChar = AccountId[0];
				if ((FirstAccountIdChar >= '3') && (FirstAccountIdChar < ':'))
				{
					Result = AccountsManagerInterfaceUnit.TAccountType.atIncomeStatement;
				}
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetColumnIndex(Kind: TImportColumnKind): Integer;</summary>
		internal int GetColumnIndex (TImportColumnKind Kind)
		{
			// Returns the first column with the kind, or -1; IsColumnChoosen, GetDataAsString and
			// GetDataAsCurrency all rely on that -1.
			int Result = -1;
			for (int ColumnIndex = 0; ColumnIndex < ListView.Columns.Count; ColumnIndex++)
			{
				if (((TImportColumn) ListView.Columns.get_Items (ColumnIndex)).Kind == Kind)
				{
					Result = ColumnIndex;
					break;
				}
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetColumnText(Kind: TImportColumnKind): String;</summary>
		internal string GetColumnText (TImportColumnKind Kind)
		{
			int YearIndex;
			string Result = "";
			switch (Kind)
			{
				case TImportColumnKind.icNoImport :
					Result = "(Ikke importer)";
					break;
				case TImportColumnKind.icAccountNo :
					Result = "Kontonr";
					break;
				case TImportColumnKind.icAccountName :
					Result = "Kontonavn";
					break;
			}
			// Amount kinds use kind minus three as the year offset, so their caption comes from
			// the financial year list.
			if (Kind >= TImportColumnKind.icAmountThisYear)
			{
				YearIndex = (int) Kind - 3;
				Result = GetFinancialYearColumnText (YearIndex);
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetDataAsCurrency(Row: Integer; Kind: TImportColumnKind): Currency;</summary>
		internal Currency GetDataAsCurrency (int Row, TImportColumnKind Kind)
		{
			int Col;
			Currency Result = (Currency) 0;
			// Non-amount kinds yield 0. Blank cells yield 0, a value that cannot be parsed raises
			// with a 1-based line number, and on the first row the message suggests it may be a
			// header.
			if (Kind >= TImportColumnKind.icAmountThisYear)
			{
				Col = GetColumnIndex (Kind);
				if (Col >= 0)
				{
					string CellText;
					CellText = FData.get_Strings (Row, Col);
					if (string.IsNullOrEmpty (Borland.Vcl.Units.SysUtils.Trim (CellText)))
					{
						Result = (Currency) 0;
					}
					else if (! (TryStrToCurr (CellText, out Result)))
					{
						if (Row == 0)
						{
							throw ETextImportException.CreateFmt (ETextImportException.MetaClass.Instance, "Verdien \"%0:s\" på første linje er ikke et gyldig tall. Hvis dette er en overskriftslinje, så husk å juster for det.", new object [] {FData.get_Strings (Row, Col)});
						}
						else
						{
							throw ETextImportException.CreateFmt (ETextImportException.MetaClass.Instance, "Verdien \"%0:s\" på linje %1:d er ikke et gyldig tall.", new object [] {FData.get_Strings (Row, Col), Row + 1});
						}
					}
				}
				else
				{
					// An amount kind with no column assigned raises rather than returning zero.
					throw ETextImportException.CreateFmt (ETextImportException.MetaClass.Instance, "Kolonne ikke funnet (%0:s)", new object [] {GetColumnText (Kind)});
				}
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetDataAsString(Row: Integer; Kind: TImportColumnKind): String;</summary>
		internal string GetDataAsString (int Row, TImportColumnKind Kind)
		{
			int Col;
			string Result = "";
			Col = GetColumnIndex (Kind);
			if (Col >= 0)
			{
				// Returns an empty string when no column has the kind.
				Result = FData.get_Strings (Row, Col);
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetFieldSeparator(): Char;</summary>
		internal char GetFieldSeparator ()
		{
			char Result = default;
			// Index 1 gives comma, 2 colon, 3 tab, and 4 the first character of the custom text or
			// tab if it is empty; every other index, including 0 and -1, gives semicolon.
			switch (FieldSeparatorComboBox.ItemIndex)
			{
				case 1 :
					Result = ',';
					break;
				case 2 :
					Result = ':';
					break;
				case 3 :
					Result = '\t';
					break;
				case 4 :
					Result = Borland.Vcl.Units.StrUtils.IfThen (! (string.IsNullOrEmpty (OtherFieldSeparatorEdit.Text)), OtherFieldSeparatorEdit.Text, "\t") [0];
					break;
				default :
					Result = ';';
					break;
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  procedure ImportAccountsFinished(Sender: TObject);</summary>
		internal void ImportAccountsFinished (object Sender)
		{
			// Reloads the account list so it includes the new accounts, and sets the balance
			// query's year to -1 so the next balance handler's id comparison triggers a fresh
			// balance list fetch.
			FAccountList = FAccountsManager.GetAccountList (FAccountQuery);
			FBalanceQuery.SetFinancialYearUniqueId (- 1);
		}
		
		///<summary>Deklareres i Pascal som  procedure ImportAccountsProgress(Sender: TObject; Index: Integer; var Continue: Boolean);</summary>
		internal void ImportAccountsProgress (object Sender, int Index, ref bool Continue)
		{
			string AccountId;
			// Each step handles one FData row; invalid account numbers are skipped without further
			// notice, having already been warned about in SetImportColumnKind.
			AccountId = RemoveLeadingZeros (GetDataAsString (Index, TImportColumnKind.icAccountNo));
			if (FAccountsManager.AccountIdIsValid (AccountId))
			{
				string AccountName;
				AccountsManagerInterfaceUnit.IAccount Account;
				AccountName = GetDataAsString (Index, TImportColumnKind.icAccountName);
				AccountsManagerInterfaceUnit.TAccountType AccountType;
				// The type from the first digit can be replaced by the chart of accounts' type
				// when a new account has no name in the file.
				AccountType = GetAccountType (AccountId);
				Account = FAccountsManager.GetAccount (AccountId);
				if (Account == null)
				{
					Account = FAccountsManager.NewAccount ();
					Account.AccountId = AccountId;
					if (string.IsNullOrEmpty (AccountName))
					{
						AccountsManagerUIInterfaceUnit.TAccountInfoObject AccountInfo = null;
						if (FChartOfAccounts != null)
						{
							AccountInfo = FChartOfAccounts.GetAccountInfo (Account.AccountId, false);
						}
						if (AccountInfo != null)
						{
							AccountName = AccountInfo.AccountName;
							AccountType = AccountInfo.AccountType;
						}
						else
						{
							AccountName = "(Kontonavn mangler)";
						}
					}
				}
				else if (string.IsNullOrEmpty (AccountName))
				{
					AccountName = Account.GetAccountName ();
					AccountType = Account.GetAccountType ();
				}
				// The account is written only when its name or type actually differs.
				if (((AccountName ?? "") != (Account.GetAccountName () ?? "")) || (AccountType != Account.GetAccountType ()))
				{
					Account.SetAccountName (AccountName);
					Account.SetAccountType (AccountType);
					FAccountsManager.AddOrModifyAccount (Account);
				}
			}
		}
		
		///<summary>Deklareres i Pascal som  procedure ResetBalancesProgress(Sender: TObject; Index: Integer; var Continue: Boolean);</summary>
		internal void ResetBalancesProgress (object Sender, int Index, ref bool Continue)
		{
			int YearIndex;
			AccountsManagerInterfaceUnit.IAccount Account;
			AccountsManagerInterfaceUnit.IBalance Balance;
			// Index runs over FAccountList; the balance list is fetched again only when this
			// process's year differs from the year last queried.
			Account = FAccountList.GetAccount (Index);
			YearIndex = ((TImportProcess) Sender).YearIndex;
			if (FBalanceQuery.GetFinancialYearUniqueId () != FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId ())
			{
				FBalanceQuery.SetFinancialYearUniqueId (FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId ());
				FBalanceList = FAccountsManager.GetBalanceList (FBalanceQuery);
			}
			Balance = FBalanceList.GetFinancialYearBalance (Account.GetUniqueId (), FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId ());
			if (Balance != null)
			{
				// In period mode, only period FPeriodIndex of the current year is zeroed;
				// otherwise the whole year's closing is set to 0.
				if ((FIsPeriod) && (YearIndex == 0))
				{
					Balance.GetPeriod (FPeriodIndex).SetClosing ((Currency) 0);
				}
				else
				{
					Balance.SetClosing ((Currency) 0);
				}
				FAccountsManager.AddOrModifyBalance (Balance);
			}
		}
		
		///<summary>Deklareres i Pascal som  procedure ImportBalancesProgress(Sender: TObject; Index: Integer; var Continue: Boolean);</summary>
		internal void ImportBalancesProgress (object Sender, int Index, ref bool Continue)
		{
			int YearIndex;
			string AccountId;
			AccountsManagerInterfaceUnit.IAccount Account;
			AccountsManagerInterfaceUnit.IBalance Balance;
			AccountId = RemoveLeadingZeros (GetDataAsString (Index, TImportColumnKind.icAccountNo));
			if (FAccountsManager.AccountIdIsValid (AccountId))
			{
				TImportColumnKind Kind;
				Kind = ((TImportProcess) Sender).Kind;
				YearIndex = ((TImportProcess) Sender).YearIndex;
				Account = FAccountsManager.GetAccount (AccountId);
				if (Account != null)
				{
					Currency Value;
					// Raises for a value that cannot be parsed, which stops the progress run.
					Value = GetDataAsCurrency (Index, Kind);
					if (FBalanceQuery.GetFinancialYearUniqueId () != FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId ())
					{
						FBalanceQuery.SetFinancialYearUniqueId (FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId ());
						FBalanceList = FAccountsManager.GetBalanceList (FBalanceQuery);
					}
					Balance = FBalanceList.GetFinancialYearBalance (Account.GetUniqueId (), FFinancialYears.GetFinancialYear (YearIndex).GetUniqueId ());
					if (Balance != null)
					{
						// Closing equals the file amount plus the ledger debit and credit totals.
						// In period mode these totals are summed over periods 0 to FPeriodIndex;
						// for example, an amount of 1000 with debit 200 and credit -50 gives a
						// closing of 1150.
						if ((FIsPeriod) && (YearIndex == 0))
						{
							for (int i = 0; i <= FPeriodIndex; i++)
							{
								Value = Value + Balance.GetPeriod (i).GetLedgerEntriesDebit () + Balance.GetPeriod (i).GetLedgerEntriesCredit ();
							}
							Balance.GetPeriod (FPeriodIndex).SetClosing (Value);
						}
						else
						{
							Value = Value + Balance.GetLedgerEntriesDebit () + Balance.GetLedgerEntriesCredit ();
							Balance.SetClosing (Value);
						}
						FAccountsManager.AddOrModifyBalance (Balance);
					}
				}
			}
		}
		
		///<summary>Deklareres i Pascal som  procedure ImportColumnMenuItemClick(Sender: TObject);</summary>
		internal void ImportColumnMenuItemClick (object Sender)
		{
			TImportColumnMenuItem MenuItem;
			MenuItem = (TImportColumnMenuItem) Sender;
			// SetImportColumnKind raises if the column's amounts do not parse, leaving the column
			// as no-import.
			SetImportColumnKind (MenuItem.Column, MenuItem.Kind);
		}
		
		///<summary>Deklareres i Pascal som  function IsColumnChoosen(Kind: TImportColumnKind): Boolean;</summary>
		internal bool IsColumnChoosen (TImportColumnKind Kind)
		{
			bool Result = GetColumnIndex (Kind) >= 0;
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function IsAtLeastOneYearColumnChoosen(): Boolean;</summary>
		internal bool IsAtLeastOneYearColumnChoosen ()
		{
			bool Result = default;
			// True when any amount kind from this year through PreviousYear9 has a column.
			if ((GetColumnIndex (TImportColumnKind.icAmountThisYear) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear1) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear2) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear3) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear4) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear5) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear6) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear7) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear8) < 0) && (GetColumnIndex (TImportColumnKind.icAmountPreviousYear9) < 0))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  procedure LoadFromFile(DetectSeparator: Boolean; AutoSkipRows: Boolean = True);</summary>
		internal void LoadFromFile (bool DetectSeparator, bool AutoSkipRows = true)
		{
			int ColumnCount = 0;
			// Raised first so that up-down changes made during loading do not reload the file
			// again.
			FIsLoadingFile = true;
			if (Borland.Vcl.Units.SysUtils.FileExists (FileNameEdit.Text))
			{
				FDeletedRows.Clear ();
				FWarningMessages.Clear ();
				FDuplicateAccounts.Clear ();
				ListView.Items.BeginUpdate ();
				ListView.Columns.BeginUpdate ();
				ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor (Borland.Vcl.Units.Controls.crHourGlass);
				try
				{
					try
					{
						FData.LoadFromFile (FileNameEdit.Text);
						int i;
						int MaxColumnCount;
						// Deletes the first N rows given in SkipFirstEdit, capped at the row
						// count; for example, a skip of 3 with 2 rows deletes both.
						for (i = Borland.Vcl.Units.Math.Min (Borland.Vcl.Units.SysUtils.StrToIntDef (SkipFirstEdit.Text, 0), FData.Count); i > 0; i--)
						{
							FData.Delete (0);
						}
						// Sets the virtual row count; ListViewData fetches the cell text itself.
						ListView.Items.Count = FData.Count;
						MaxColumnCount = 0;
						if (FData.Count > 0)
						{
							if (DetectSeparator)
							{
								TTextImportForm.DetectSeparator (this);
							}
							if (! (string.IsNullOrEmpty (GetFieldSeparator ().ToString ())))
							{
								// Applies the separator so FData's indexer and cell access split
								// lines by it.
								FData.Separator = GetFieldSeparator ().ToString ();
								MaxColumnCount = 0;
								i = 0;
								while (i < FData.Count)
								{
									// TrimLeft trims both ends of each line.
									FData.set_Lines (i, TrimLeft (FData.get_Lines (i)));
									string CurrentRow;
									CurrentRow = FData.get_Lines (i);
									if (! (string.IsNullOrEmpty (CurrentRow)))
									{
										// FData[i] gives the number of fields in row i.
										ColumnCount = FData [i];
										// Rows need 3 or more fields, or 2 or more when a chart of
										// accounts was given. Short rows are deleted and recorded
										// when AutoSkipRows is set or the row is past index 4;
										// otherwise they are kept but not counted toward
										// MaxColumnCount.
										if ((ColumnCount > 2) || ((AllowTwoColumnsImport ()) && (ColumnCount > 1)))
										{
											MaxColumnCount = Borland.Vcl.Units.Math.Max (MaxColumnCount, ColumnCount);
										}
										else if ((AutoSkipRows) || (i > 4))
										{
											FData.Delete (i);
											FDeletedRows.Add (CurrentRow);
											if (i == 0)
											{
												// Deleting row 0 increases the skip count shown;
												// FIsLoadingFile keeps this change from triggering a
												// reload.
												SkipFirstUpDown.Position = (short) (SkipFirstUpDown.Position + 1);
											}
											// No increment, since the deletion moved the next row
											// into index i; empty lines are likewise deleted
											// without being recorded.
											continue;
										}
										++i;
									}
									else
									{
										FData.Delete (i);
									}
								}
							}
							// ColumnCount holds the field count of the last non-empty row
							// examined; 1 means the separator did not split it. The form is reset
							// and an error shown, and the finally block still runs.
							if (ColumnCount == 1)
							{
								FileNameEdit.Text = "";
								SkipFirstUpDown.Position = 0;
								FieldSeparatorComboBox.ItemIndex = 0;
								ShowWarningsButton.Visible = false;
								Borland.Vcl.Units.Dialogs.MessageDlg ("Importfilen har feil format. Importrutinen finner ingen gyldig feltseparator.\r\n\r\nImportfilen må genereres på nytt fra regnskapssystemet, og der må du angi en gyldig feltseparator, for eksempel semikolon.", TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
								return ;
							}
							// Columns are rebuilt from scratch: MaxColumnCount columns, all set to
							// no-import.
							ListView.Columns.Clear ();
							for (i = MaxColumnCount; i > 0; i--)
							{
								SetImportColumnKind (new TImportColumn (ListView.Columns), TImportColumnKind.icNoImport);
							}
							TImportColumnKind ColumnKind;
							ColumnKind = TImportColumnKind.icAccountNo;
							// Assigns icAccountNo, icAccountName and icAmountThisYear in turn to
							// the first column still unassigned, so "1000;Bank;500" becomes
							// number, name and current year. With two columns the name is skipped,
							// and the number and amount go to columns 0 and 1. A failed assignment
							// is swallowed so the kind moves on to the next column.
							do
							{
								for (int ColumnIndex = 0; ColumnIndex < ListView.Columns.Count; ColumnIndex++)
								{
									TImportColumn Column;
									Column = (TImportColumn) ListView.Columns.get_Items (ColumnIndex);
									if (Column.Kind == TImportColumnKind.icNoImport)
									{
										try
										{
											if (MaxColumnCount == 2)
											{
												if (ColumnKind == TImportColumnKind.icAccountName)
												{
													continue;
												}
												SetImportColumnKind ((TImportColumn) ListView.Columns.get_Items (Borland.Vcl.Units.Math.IfThen (ColumnIndex == 0, 0, 1)), ColumnKind);
											}
											else
											{
												SetImportColumnKind ((TImportColumn) ListView.Columns.get_Items (ColumnIndex), ColumnKind);
											}
											break;
										}
										catch (Exception)
										{
										}
									}
								}
								ColumnKind += 1;
							}
							while (! (ColumnKind == TImportColumnKind.icAmountPreviousYear1));
							// The prompt pointing to the warnings button appears only once per
							// opened file.
							ShowWarningsButton.Visible = ((FDeletedRows.Count > 0) || (FWarningMessages.Count > 0)) || (FDuplicateAccounts.Count > 0);
							if ((ShowWarningsButton.Visible) && (FShowWarningMsgDlg))
							{
								FShowWarningMsgDlg = false;
								Borland.Vcl.Units.Dialogs.MessageDlg ("Det finnes advarsler. Trykk på på knappen med rødt utropstegn for å se disse.", TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, 0);
							}
						}
						else
						{
							Borland.Vcl.Units.Dialogs.MessageDlg ("Filen du prøver å importere er tom og kan derfor ikke importeres.", TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
							return ;
						}
						// Picks the decimal mark; the finally block applies it through
						// RadioButtonClick.
						TTextImportForm.CheckNumberFormat (this);
					}
					catch (Exception)
					{
						// Any failure while loading ends in this one warning, and rows already
						// processed stay in FData.
						Borland.Vcl.Units.Dialogs.MessageDlg ("Går inte att läsa fil, kan vara låst av annat program.", TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, 0);
					}
				}
				finally
				{
					// Auto-fit is done here because SetImportColumnKind skips it while
					// FIsLoadingFile is set; the update calls and the cursor push are balanced
					// even on the early returns.
					FIsLoadingFile = false;
					if (ColumnCount > 1)
					{
						RadioButtonClick (null);
					}
					for (int ColumnIndex = 0; ColumnIndex < ListView.Columns.Count; ColumnIndex++)
					{
						((TImportColumn) ListView.Columns.get_Items (ColumnIndex)).AutoFit ();
					}
					ListView.Columns.EndUpdate ();
					ListView.Items.EndUpdate ();
					ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor ();
				}
			}
		}
		
		///<summary>Deklareres i Pascal som  function RemoveLeadingZeros(S: String): String;</summary>
		internal string RemoveLeadingZeros (string S)
		{
			// Trims, then strips leading '0' characters: "00120" becomes "120" and "000" becomes
			// an empty string.
			string Result = Borland.Vcl.Units.SysUtils.Trim (S);
			while ((! (string.IsNullOrEmpty (Result))) && (Result [0] == '0'))
			{
				Result = Result.Remove (0, 1);
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  procedure SetImportColumnKind(Column: TImportColumn; Kind: TImportColumnKind);</summary>
		internal void SetImportColumnKind (TImportColumn Column, TImportColumnKind Kind)
		{
			string CurrentRow;
			string AccountId;
			string AccountName;
			int i;
			TStringList AccountIdList = default;
			try
			{
				Column.Caption = GetColumnText (Kind);
				Column.Kind = Kind;
				Column.Alignment = TAlignment.taLeftJustify;
				int ColumnIndex;
				// The column's position in the list view is also the field index in FData.
				ColumnIndex = Column.Index;
				if (Column.Kind == TImportColumnKind.icAccountNo)
				{
					try
					{
						// Numbers that are invalid or of the wrong length produce a warning, with
						// row 0 suggesting a header line. Validity is checked on the raw text, but
						// duplicates are compared after leading zeros are removed, so "0100" and
						// "100" count as the same account.
						AccountIdList = new TStringList ();
						for (i = 0; i < FData.Count; i++)
						{
							CurrentRow = FData.get_Lines (i);
							if (! (string.IsNullOrEmpty (CurrentRow)))
							{
								AccountId = RemoveLeadingZeros (FData.get_Strings (i, ColumnIndex));
								if ((! (FAccountsManager.AccountIdIsValid (FData.get_Strings (i, ColumnIndex)))) || (! (FAccountsManager.AccountIdHasValidLength (FData.get_Strings (i, ColumnIndex)))))
								{
									if (i == 0)
									{
										FWarningMessages.Append (Borland.Vcl.Units.SysUtils.Format ("Linje 0:\t\tVerdien \"%0:s\" på første linje er ikke et gyldig kontonr. Hvis dette er en overskriftslinje må det justeres for antall linjer som skal ignoreres.\r\n", new object [] {FData.get_Strings (i, ColumnIndex)}));
									}
									else
									{
										FWarningMessages.Append (Borland.Vcl.Units.SysUtils.Format ("Linje %0:s :%1:s Verdien \"%2:s\" er ikke et gyldig kontonr. Den vil derfor ikke importeres.", new object [] {Borland.Vcl.Units.SysUtils.IntToStr (i + 1), Borland.Vcl.Units.StrUtils.IfThen ((i > 9), "\t", "\t\t"), FData.get_Strings (i, ColumnIndex)}));
									}
								}
								else if (AccountIdList.IndexOf (AccountId) == - 1)
								{
									AccountIdList.Add (AccountId);
								}
								else
								{
									FDuplicateAccounts.Add (AccountId);
								}
							}
						}
					}
					finally
					{
						AccountIdList.Free ();
					}
				}
				else if (Column.Kind == TImportColumnKind.icAccountName)
				{
					for (i = 0; i < FData.Count; i++)
					{
						CurrentRow = FData.get_Lines (i);
						if (! (string.IsNullOrEmpty (CurrentRow)))
						{
							AccountName = RemoveLeadingZeros (FData.get_Strings (i, ColumnIndex));
							if (string.IsNullOrEmpty (AccountName))
							{
								FWarningMessages.Append (Borland.Vcl.Units.SysUtils.Format ("Linje %0:s:%1:sKontonavn er blank, og linjen vil derfor ikke importeres.", new object [] {Borland.Vcl.Units.SysUtils.IntToStr (i + 1), Borland.Vcl.Units.StrUtils.IfThen ((i > 9), "\t", "\t\t")}));
							}
						}
					}
				}
				else if (Column.Kind >= TImportColumnKind.icAmountThisYear)
				{
					// Parses every row so a bad amount raises at once; the catch below undoes the
					// assignment.
					for (i = 0; i < FData.Count; i++)
					{
						GetDataAsCurrency (i, Kind);
					}
					Column.Alignment = TAlignment.taRightJustify;
				}
				if (! (FIsLoadingFile))
				{
					Column.AutoFit ();
				}
				ListView.Invalidate ();
				// Import needs rows, an account number column, a name column unless a chart of
				// accounts was given, and at least one amount column.
				ImportButton.Enabled = ((FData.Count > 0) && (IsColumnChoosen (TImportColumnKind.icAccountNo))) && ((AllowTwoColumnsImport ()) || (IsColumnChoosen (TImportColumnKind.icAccountName))) && (IsAtLeastOneYearColumnChoosen ());
			}
			catch (Exception)
			{
				// On any failure the column goes back to no-import with a matching caption, and
				// the exception is rethrown for the caller.
				Column.Kind = TImportColumnKind.icNoImport;
				Column.Caption = GetColumnText (TImportColumnKind.icNoImport);
				throw;
			}
		}
		
		///<summary>Deklareres i Pascal som  function TryStrToCurr(S: String; out Value: Currency): Boolean;</summary>
		internal bool TryStrToCurr (string S, out Currency Value)
		{
			int i;
			bool Result = true;
			// Null or empty input returns true with 0. Otherwise the value is normalised before
			// the library parse, as the next steps describe.
			Value = (Currency) 0;
			if (! (string.IsNullOrEmpty (S)))
			{
				string V;
				V = Borland.Vcl.Units.SysUtils.Trim (S) ?? "";
				// Negatives written as "(5)" or "5-" both become "-5".
				if (Borland.Vcl.Units.StrUtils.LeftStr (V, 1) == "(" && Borland.Vcl.Units.StrUtils.RightStr (V, 1) == ")")
				{
					V = "-" + V.Substring (1, V.Length - 2);
				}
				if (Borland.Vcl.Units.StrUtils.RightStr (V, 1) == "-")
				{
					V = "-" + V.Substring (0, V.Length - 1);
				}
				// Looks for the file's decimal mark only between the second and the next-to-last
				// character, taking the last such occurrence, and marks it with '$'.
				for (i = V.Length - 1; i >= 2; i--)
				{
					if (V [i - 1] == FDecimalSeparatorInFile)
					{
						V = V.Remove (i - 1, 1).Insert (i - 1, "$");
						break;
					}
				}
				// Removes every character except digits, '-' and the '$' marker, so thousands
				// separators and spaces disappear. For example, with a comma mark, "(1.234,50)"
				// becomes "-1234$50" before '$' turns into the current DecimalSeparator.
				for (i = V.Length; i >= 1; i--)
				{
					char C;
					C = V [i - 1];
					if ((C != '$') && (C != '-') && ((C < '0') || (C > '9')))
					{
						V = V.Remove (i - 1, 1);
					}
				}
				V = Borland.Vcl.Units.SysUtils.StringReplace (V, "$", Borland.Vcl.Units.SysUtils.DecimalSeparator, new TReplaceFlags ());
				Result = Borland.Vcl.Units.SysUtils.TryStrToCurr (V, out Value);
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetFinancialYears(): TFinancialYearsManager;</summary>
		internal FinancialYearsManagerUnit.TFinancialYearsManager GetFinancialYears ()
		{
			FinancialYearsManagerUnit.TFinancialYearsManager Result;
			// Returns the storage unit's financial years manager through InsertModelManager.
			Result = (FinancialYearsManagerUnit.TFinancialYearsManager) FStorageUnit.InsertModelManager (FinancialYearsManagerUnit.TFinancialYearsManager.MetaClass.Instance);
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function AllowTwoColumnsImport(): Boolean;</summary>
		internal bool AllowTwoColumnsImport ()
		{
			// Two-column files (number and amount) are accepted only with a chart of accounts,
			// which supplies the missing names.
			bool Result = FChartOfAccounts != null;
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetPeriodIndex(): Integer;</summary>
		internal int GetPeriodIndex ()
		{
			int Result = default;
			// Gives -1 when not in period mode; otherwise the number of the period that contains
			// FPeriodEndDate.
			if (FIsPeriod)
			{
				Result = GetPeriodIndex (FAccountsManager, FPeriodEndDate);
			}
			else
			{
				Result = - 1;
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetFinancialYearColumnText(YearIndex: Integer): String;</summary>
		internal string GetFinancialYearColumnText (int YearIndex)
		{
			string Result;
			AccountsManagerInterfaceUnit.IFinancialYear FinancialYear;
			// Known years are labelled by their end date; beyond the list, year 0 gets the
			// current-period label and others a relative label, so YearIndex 3 with two years
			// gives "Periode -3".
			if ((FFinancialYears != null) && (FFinancialYears.GetCount () > YearIndex))
			{
				FinancialYear = FFinancialYears.GetFinancialYear (YearIndex);
				Result = CYVEVIADateUnit.TDateRules.GetInstance ().ConvertDateToMask (FinancialYear.GetEndDate (), 2);
			}
			else if (YearIndex == 0)
			{
				Result = "Inneværende periode";
			}
			else
			{
				Result = Borland.Vcl.Units.SysUtils.Format ("Periode -%0:s", new object [] {Borland.Vcl.Units.SysUtils.IntToStr (YearIndex)});
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetPeriodIndex(AccountsManager: IAccountsManager; const PeriodEndDate: TDate): Integer;</summary>
		public static int GetPeriodIndex (AccountsManagerInterfaceUnit.IAccountsManager AccountsManager, TDateTime PeriodEndDate)
		{
			int Result = default;
			AccountsManagerInterfaceUnit.IPeriodList PeriodList;
			AccountsManagerInterfaceUnit.IPeriodQuery PeriodQuery;
			// Queries the periods that begin on or before the date and end on or after it, sorted
			// by number ascending, then returns the matching period's number or -1.
			PeriodQuery = AccountsManager.NewPeriodQuery ();
			PeriodQuery.SetBeginDateUpTo (PeriodEndDate);
			PeriodQuery.SetEndDateAsFrom (PeriodEndDate);
			PeriodQuery.SetSortOrder (AccountsManagerInterfaceUnit.TPeriodSortOrder.ptSpNumber);
			PeriodQuery.SetSortDirection (AccountsManagerInterfaceUnit.TSortDirection.sdAscending);
			PeriodList = AccountsManager.GetPeriodList (PeriodQuery);
			AccountsManagerInterfaceUnit.IPeriod Period;
			Period = PeriodList.GetPeriodByDate (PeriodEndDate);
			if (Period == null)
			{
				Result = - 1;
			}
			else
			{
				Result = Period.GetPeriodNumber ();
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  static function ShowDlg(StorageUnit: TMEPStorageUnit; DefaultPath: String; out FileName: String): Boolean;</summary>
		public static bool ShowDlg (PelviZo.TMEPStorageUnit StorageUnit, string DefaultPath, out string FileName)
		{
			// Same as the overload below with no chart of accounts, so two-column files are not
			// accepted.
			bool Result = ShowDlg (StorageUnit, DefaultPath, null, out FileName);
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  static function ShowDlg(StorageUnit: TMEPStorageUnit; DefaultPath: String; ChartOfAccounts: IChartOfAccounts; out FileName: String): Boolean;</summary>
		public static bool ShowDlg (PelviZo.TMEPStorageUnit StorageUnit, string DefaultPath, AccountsManagerUIInterfaceUnit.IChartOfAccounts ChartOfAccounts, out string FileName)
		{
			bool Result = default;
			TTextImportForm TextImportForm;
			TextImportForm = new TTextImportForm (StorageUnit, DefaultPath);
			try
			{
				// The chart is assigned before ShowModal so FormShow and loading already see it;
				// FileName is empty unless the result is mrOk, and the form is always freed
				// through the service helper.
				TextImportForm.FChartOfAccounts = ChartOfAccounts;
				Result = IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal (TextImportForm, null) == TModalResult.mrOk;
				if (Result)
				{
					FileName = TextImportForm.FileNameEdit.Text;
				}
				else
				{
					FileName = "";
				}
			}
			finally
			{
				IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm (TextImportForm);
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  function GetString(Self: TTextImportForm; Row: Integer; Col: Integer): String;</summary>
		private static string GetString (TTextImportForm Self, int Row, int Col)
		{
			string Result = "";
			// Rows with fewer fields than Col give an empty string, so ragged rows can still be
			// drawn.
			if ((Row < Self.FData.Count) && (Col < Self.FData [Row]))
			{
				Result = Self.FData.get_Strings (Row, Col);
			}
			return Result;
		}
		
		///<summary>Deklareres i Pascal som  procedure DetectSeparator(Self: TTextImportForm);</summary>
		private static void DetectSeparator (TTextImportForm Self)
		{
			int MaxCount;
			int MaxIndex;
			TStringList SList = new TStringList ();
			try
			{
				// Counts tab, comma, colon and semicolon on the first line containing any of them.
				// The most frequent wins, with ties going to the one stored first, and IndexText
				// maps it to the matching combo index; if none is found the combo is left
				// unchanged.
				for (int RowIndex = 0; RowIndex < Self.FData.Count; RowIndex++)
				{
					string TextRow;
					TextRow = Self.FData.get_Lines (RowIndex) ?? "";
					for (int i = 0; i < TextRow.Length; i++)
					{
						char P;
						P = TextRow [i];
						if ((P == '\t') || (P == ',') || (P == ':') || (P == ';'))
						{
							SList.set_Values (P.ToString (), Borland.Vcl.Units.SysUtils.IntToStr (Borland.Vcl.Units.SysUtils.StrToIntDef (SList.get_Values (P.ToString ()), 0) + 1));
						}
					}
					if (SList.Count > 0)
					{
						break;
					}
				}
				MaxCount = 0;
				MaxIndex = -1;
				for (int i = 0; i < SList.Count; i++)
				{
					if (MaxCount < Borland.Vcl.Units.SysUtils.StrToInt (SList.get_ValueFromIndex (i)))
					{
						MaxCount = Borland.Vcl.Units.SysUtils.StrToInt (SList.get_ValueFromIndex (i));
						MaxIndex = i;
					}
				}
				if (MaxIndex >= 0)
				{
					Self.FieldSeparatorComboBox.ItemIndex = Borland.Vcl.Units.StrUtils.IndexText (SList.get_Names (MaxIndex), new string [] {";", ",", ":", "\t"});
				}
			}
			finally
			{
				SList.Free ();
			}
		}
		
		///<summary>Deklareres i Pascal som  procedure CheckNumberFormat(Self: TTextImportForm);</summary>
		private static void CheckNumberFormat (TTextImportForm Self)
		{
			int i;
			bool Continue;
			string TextRow = default;
			// A comma field separator implies a decimal point. Otherwise the current-year column
			// is scanned for the first cell containing '.' or ','; a cell with only '.' selects
			// point, and every other outcome selects comma.
			if (Self.FData.Separator == ",")
			{
				Self.PunktumRadioButton.Checked = true;
			}
			else
			{
				i = 0;
				Continue = false;
				while (! (Continue) && i < Self.FData.Count)
				{
					TextRow = Self.FData.get_Strings (i, Self.GetColumnIndex (TImportColumnKind.icAmountThisYear));
					if (Borland.Vcl.Units.SysUtils.AnsiPos (".", TextRow) > 0 || Borland.Vcl.Units.SysUtils.AnsiPos (",", TextRow) > 0)
					{
						Continue = true;
					}
					++i;
				}
				if (Borland.Vcl.Units.SysUtils.AnsiPos (".", TextRow) > 0 && Borland.Vcl.Units.SysUtils.AnsiPos (",", TextRow) == 0)
				{
					Self.PunktumRadioButton.Checked = true;
				}
				else
				{
					Self.KommaRadioButton.Checked = true;
				}
			}
		}
		
		///<summary>Deklareres i Pascal som  function TrimLeft(S: String): String;</summary>
		private static string TrimLeft (string S)
		{
			// Trims both ends.
			string Result = Borland.Vcl.Units.SysUtils.Trim (S);
			return Result;
		}
	}
}
