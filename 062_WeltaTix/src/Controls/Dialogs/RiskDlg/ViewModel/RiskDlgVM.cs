/*
 * Backs the inherent risk dialog over the grid model at address inherentrisk-grid, creating that
 * grid or adding missing columns, and merging a duplicated account claim column. Each grid row is
 * wrapped in a RiskRowItemVM in RiskItems. Removing an item deletes the matching grid row through
 * the collection-changed handler, while AddNewItem creates the grid row before it adds the item.
 * Closing and moving to the audit steps both go through AssertionOK, which shows an error and
 * blocks them while a row with notations lacks account claim connections. Other commands open the
 * connection forms and help; AllRisks builds a summary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using AccountClaimConnectionFormUnit;
using HelpSystemUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvMemoEditFormUnit;
using MvUtilsUnit;
using MvCompanyDescriptionUnit;
using OptionsUnit;
using PostConnectionsFormUnit;
using ReTypes;
using RiskFrameUnit;
using WeltaTix.Commands;
using WeltaTix.Controls.Helpers;
using WeltaTix.Dialogs.TextEditDlg;
using WeltaTix.Model;
using WeltaTix.ViewModel;

namespace WeltaTix.Controls.Dialogs.RiskDlg.ViewModel
{
    public class RiskDlgVM : ViewModelBase, IDataGridBase
    {
        public RiskDlgVM(TMd model)
        {
            ModelBase = new TMdBase() {Model = model};

            // The 'as' cast gives null when no TGridMd is found at that address;
            // EnsureModelAndFieldsExist then builds a grid and stores it in this field.
            _inherentRiskGrid = ModelBase.Model.GetModelWithAddress("inherentrisk-grid") as TGridMd;
            SeverityTypes = SeverityTypeHelper.Instance.SeverityTypeList;

            RiskItems = new ObservableCollection<RiskRowItemVM>();
            RiskItems.CollectionChanged += RiskItemsOnCollectionChanged;

            EnsureModelAndFieldsExist(_inherentRiskGrid);
            // The field is read after EnsureModelAndFieldsExist has run, so a newly built grid is
            // the one that gets wrapped into RiskItems.
            CreateVisualDataModel(_inherentRiskGrid);

            // The post connection form needs a selected row.
            _openPostConnectionsDlgCommand = new DelegateCommand(OpenPostConnectionDlgExecute, () => SelectedRiskRowItem != null);
            _goToAuditStepsCommand = new DelegateCommand(GoToAuditStepsExecute);
            // The claim form also needs that row to have post connections, because it receives the
            // first of them.
            _openAccountClaimConnectionsDlgCommand = new DelegateCommand(OpenAccountClaimConnectionsDlgExecute, () => SelectedRiskRowItem != null && !string.IsNullOrEmpty(SelectedRiskRowItem.PostConnections));
            _closeCommand = new DelegateCommand(CloseExecute);

            _showHelpDlgCommand = new DelegateCommand(ShowHelpDlgCommandExecute);
            
        }

        /// <summary>
        /// A callback set by the dialog's owner to close it; when it is null, CloseExecute only
        /// validates.
        /// </summary>
        public Action Close { get; set; }

        private void CloseExecute()
        {
            // AssertionOK shows its own error message when it fails, so an invalid state leaves
            // the dialog open.
            if(AssertionOK() && Close != null)
               Close();
        }

        /// <summary>
        /// Item i wraps grid row i; the Remove handler relies on this order when it deletes grid
        /// rows.
        /// </summary>
        public ObservableCollection<RiskRowItemVM> RiskItems { get; set; }
        
        public ObservableCollection<SeverityType> SeverityTypes { get; set; }

        public RiskRowItemVM SelectedRiskRowItem { get; set; }
        
        private ICommand _openPostConnectionsDlgCommand;
        public ICommand OpenPostConnectionsDlgCommand
        {
            get { return _openPostConnectionsDlgCommand; }
            set
            {
                _openPostConnectionsDlgCommand = value;
            }
        }

        private ICommand _openAccountClaimConnectionsDlgCommand;

        public ICommand OpenAccountClaimConnectionsDlgCommand
        {
            get { return _openAccountClaimConnectionsDlgCommand; }
            set { _openAccountClaimConnectionsDlgCommand = value; }
        }

        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get { return _closeCommand; }
            set { _closeCommand = value; }
        }

        private ICommand _goToAuditStepsCommand;
        public ICommand GoToAuditStepsCommand
        {
            get { return _goToAuditStepsCommand; }
            set { _goToAuditStepsCommand = value; }
        }

        private ICommand _showHelpDlgCommand;

        public ICommand ShowHelpDlgCommand
        {
            get { return _showHelpDlgCommand; }
            set { _showHelpDlgCommand = value; }
        }

        /// <summary>
        /// The row's post connections are passed by ref, and the row is updated only when the form
        /// returns true. If the form also sets goToAuditStepFlow, the jump to the audit steps still
        /// has to pass AssertionOK.
        /// </summary>
        private void OpenPostConnectionDlgExecute()
        {
            if (SelectedRiskRowItem !=null )
            {
                bool goToAuditStepFlow = false;

                string values = SelectedRiskRowItem.PostConnections;
                if (TPostConnectionsForm.ShowPostConnections(AuditStorageUnitFromModel, ref values, ref goToAuditStepFlow))
                {

                    SelectedRiskRowItem.PostConnections =   values;
                    if (goToAuditStepFlow)
                    {
                        GoToAuditStepsExecute();
                    }
                }
            }
        }

        private void OpenAccountClaimConnectionsDlgExecute()
        {
            // Only the first comma-separated post connection is passed, trimmed: 'A, B' gives 'A'.
            // A value without a comma is passed as it is. This relies on the command guard to
            // ensure that a row and its PostConnections exist.
            string firstPostConnectionText = SelectedRiskRowItem.PostConnections;
            if (firstPostConnectionText.Contains(","))
                firstPostConnectionText = SelectedRiskRowItem.PostConnections.Split(',')[0].Trim();

            string claims = SelectedRiskRowItem.AccountClaimConnections;
            if (TAccountClaimConnectionsForm.ShowAccountClaimConnections(AuditStorageUnitFromModel, ref claims, firstPostConnectionText))
                SelectedRiskRowItem.AccountClaimConnections = claims;

        }

        /// <summary>
        /// Sends the audit step view command with the selected row's first post connection, or with
        /// an empty string when no row is selected. It then closes the dialog; when AssertionOK
        /// fails, nothing happens.
        /// </summary>
        private void GoToAuditStepsExecute()
        {
            if (AssertionOK())
            {
                string firstPostConnectionText ="";
                if (SelectedRiskRowItem != null)
                {
                    firstPostConnectionText = SelectedRiskRowItem.PostConnections;
                    if (firstPostConnectionText.Contains(","))
                        firstPostConnectionText = SelectedRiskRowItem.PostConnections.Split(',')[0].Trim();

                }

                App.auditApp.EnqueueCommand("AuditStepViewCommand", firstPostConnectionText);
                if(Close != null)
                    Close();
            }



        }

        private void ShowHelpDlgCommandExecute()
        {
            THelpSystem.ShowHelp("SummaryCompanyDescription_MONITOR");
        }

        // Knapp för att visa help-dialog
        public bool IsHelpButtonVisible
        {
            // The help button is shown only when IsSweden is true.
            get { return ThreadCurrentCultureHelper.IsSweden;  }
        }


        // IDataGridBase
        public object AddNewItem()
        {
            // The grid row is added first so that the new item, built on index RowCount() - 1,
            // points at it: with 3 rows before the call, the item gets index 3. The handler
            // ignores Add, so the grid gains only this one row.
            _inherentRiskGrid.AddRow();
            // CanDeleteRows depends on the row count, so bindings are told to read it again.
            NotifyPropertyChanged("CanDeleteRows");
            var item = new RiskRowItemVM(_inherentRiskGrid, _inherentRiskGrid.RowCount() - 1) { ShowRowDetails = true};
            RiskItems.Add(item);
            return item;
        }

        public bool CanDeleteRows
        {
            // At least one row stays, because deletion is allowed only while the grid has two or
            // more rows.
            get { return _inherentRiskGrid.RowCount() > 1; }
        }

        public void DeleteAllRows()
        {
            // Each RemoveAt(0) raises Remove, and the handler deletes grid row 0, so the row count
            // falls by one on each pass; 4 rows take three passes.
            while (CanDeleteRows)
            {
                RiskItems.RemoveAt(0);
            }

            // The last row is reset rather than removed, keeping the one-row minimum; a grid made
            // new by the dialog has no row to reset.
            if (RiskItems.Count > 0)
                RiskItems[0].DefaultValues();
        }

        internal bool AnyNotations(int i)
        {
            // True when any of the six text fields of row i is not empty.
            return RiskItems[i].Change != "" || RiskItems[i].Complexity != "" ||
                   RiskItems[i].MgmtBias != "" || RiskItems[i].Notation != "" ||
                   RiskItems[i].Subjectivity != "" || RiskItems[i].Uncertainty != "";
        }

        /// <summary>
        /// När dialogrutan stängs måste kopplingarna vara OK. Kräv att dialogen är helt tom eller att varje rad med noteringar har minst en påståendekoppling.
        /// </summary>
        internal bool AssertionOK()
        {
            bool ok = true;
            // A lone row with no notations passes without claim connections. Otherwise any row
            // that has notations and an empty AccountClaimConnections fails: two rows where row 1
            // has a Notation and '' claims give false.
            if (RiskItems.Count == 1 && !AnyNotations(0))
            {
                ok = true;
            }
            else if (RiskItems.Where((t, i) => AnyNotations(i) && t.AccountClaimConnections == "").Any())
            {
                ok = false;

            }
            

            // The error is shown here, so callers only check the returned value.
            if (!ok)
                TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 6539, "Du behöver först koppla den noterade risken till minst en post och minst ett påstående.", "", "");

            return ok;
        }

        public bool EditTextDlg(ref string value)
        {
            // The memo editor is editable only when IsLocked is false; value is passed by ref and
            // the form's result is returned.
            return TMvMemoEditForm.CreateModal(null, !IsLocked, ref value);
        }

        public bool OpenEditTextDlg(ref string text)
        {
            var dlg = new EditTextDlgWindow
            {
                Owner = System.Windows.Application.Current.MainWindow,
                EditText = text
            };
            bool? res = dlg.ShowDialog();
            // text changes only when the dialog returns true; a false or null result leaves it as
            // given and returns false.
            if (res.HasValue && res.Value)
            {
                text = dlg.EditText;
                return true;
            }
            return false;
        }

        public int ItemCount()
        {
            return RiskItems.Count;
        }

        public FlowDocument AllRisks
        {
            // The document is rebuilt on every read, so each read queries the risks again.
            get { return GetAllRisks(); }
        }

        public FlowDocument GetAllRisks()
        {
            FlowDocument flowDoc = new FlowDocument();
            // Risks are fetched as groups with captions; each group becomes one paragraph with a
            // bold caption.
            IFormRiskList formRisk = TRisk_Frame.GetRisksByRiskTypeStrList(AuditStorageUnitFromModel,
                TRiskTypes.rtInherentRisk,
                TMvCompanyDescriptionModel.GetGroupSortedFormList(AuditStorageUnitFromModel), "", true, Model.GetModelWithAddress("caption-label").ValueAsString());

            for (int i = 0; i < formRisk.FormRiskCount; i++)
            {
                var formRiskAmount = formRisk.get_FormRisks(i);

                Paragraph section = new Paragraph();
                Run r = new Run();
                r.Text = formRiskAmount.Caption;
                r.FontWeight = FontWeights.Bold;
                section.Inlines.Add(r);

                section.Inlines.Add(new LineBreak());
              
                flowDoc.Blocks.Add(section);

                for (int j = 0; j < formRiskAmount.RiskCount; j++)
                {
                    var riskObj = formRiskAmount.get_Risks(j);

                    // Only inherent risk objects add their notation; other risk types in a group
                    // are skipped.
                    if (riskObj is TInherentRiskObj)
                    {
                        TInherentRiskObj ir = riskObj as TInherentRiskObj;
                       
                        
                        Run notation = new Run(ir.Notation);
                        section.Inlines.Add(notation);

                        // No line breaks are added after the last risk index, so the paragraph
                        // does not end in blank lines from that risk.
                        if (j < formRiskAmount.RiskCount - 1)
                        {
                            section.Inlines.Add(new LineBreak());
                            section.Inlines.Add(new LineBreak());
                        }
                        
                    }
                }
            }
            return flowDoc;
        }

        private void EnsureModelAndFieldsExist(TGridMd aGridModel)
        {
            if (aGridModel == null)
            {
                Classes.Log.Msg("", TLogLevel.LogMoreDebug, TLogType.FrameDebug, "RiskDlgViewModel->EnsureModelAndFieldsExist() - Create model: 'inherentrisk-grid'");
                

                // A missing grid gets four base columns and is attached under ModelBase.Model
                // through TMvUtil.AddModel. It is stored in the field because the caller held only
                // a null reference.
                aGridModel = new TGridMd("inherentrisk-grid");
                
                aGridModel.AddModel(new TColMd("inherentrisknot-str", new TStrMd("", "")), true);
                aGridModel.AddModel(new TColMd("inherentspecialrisk-toggel", new TBoolMd("", "false")), true);
                aGridModel.AddModel(new TColMd("postconnectionlist-str", new TStrMd("", "")), true);
                aGridModel.AddModel(new TColMd("accountclaimconnection-str", new TStrMd("", "")), true);
                TMvUtil.AddModel(AuditStorageUnitFromModel, ModelBase.Model, aGridModel);
                _inherentRiskGrid = aGridModel;

                Classes.Log.Msg("", TLogLevel.LogMoreDebug, TLogType.FrameDebug, "RiskDlgViewModel->EnsureModelAndFieldsExist() - Create DONE: 'inherentrisk-grid'");
            }
            else
            {
                Classes.Log.Msg("", TLogLevel.LogMoreDebug, TLogType.FrameDebug, "RiskDlgViewModel->EnsureModelAndFieldsExist() - Model exists: 'inherentrisk-grid'");
                // The duplicate merge runs only on an existing grid, because a newly built grid
                // has a single claim column.
                RemoveDuplicateAccountClaimConnectionNodes(aGridModel);
            }

            // The presence of risklikelihood-str stands for all seven extended columns; a grid
            // that has it is treated as having the rest.
            if (aGridModel.GetModelWithAddress("risklikelihood-str") == null)
            {
                Classes.Log.Msg("", TLogLevel.LogMoreDebug, TLogType.FrameDebug, "RiskDlgViewModel->EnsureModelAndFieldsExist() - Create Extended fields");
                var riskLikelihoodCol = new TColMd("risklikelihood-str", new TIntMd("", 0));
                var riskMagnitudeCol = new TColMd("riskmagnitude-str", new TIntMd("", 0));
                var riskComplexityCol = new TColMd("complexity-str", new TStrMd("", ""));
                var riskSubjectivityCol = new TColMd("subjectivity-str", new TStrMd("", ""));
                var riskChangeCol = new TColMd("change-str", new TStrMd("", ""));
                var riskUncertaintyCol = new TColMd("uncertainty-str", new TStrMd("", ""));
                var riskMgmtBiasCol = new TColMd("mgmt_bias-str", new TStrMd("", ""));

                aGridModel.AddModel(riskLikelihoodCol, true);
                aGridModel.AddModel(riskMagnitudeCol, true);
                aGridModel.AddModel(riskComplexityCol, true);
                aGridModel.AddModel(riskSubjectivityCol, true);
                aGridModel.AddModel(riskChangeCol, true);
                aGridModel.AddModel(riskUncertaintyCol, true);
                aGridModel.AddModel(riskMgmtBiasCol, true);

                // Each new column gets one AddRow call for each existing grid row, so the row
                // counts line up with the other columns: 5 grid rows give five calls per column,
                // 35 in total.
                for (int i = 0; i < aGridModel.RowCount(); i++)
                {
                    riskLikelihoodCol.AddRow();
                    riskMagnitudeCol.AddRow();
                    riskComplexityCol.AddRow();
                    riskSubjectivityCol.AddRow();
                    riskChangeCol.AddRow();
                    riskUncertaintyCol.AddRow();
                    riskMgmtBiasCol.AddRow();
                }

                Classes.Log.Msg("", TLogLevel.LogMoreDebug, TLogType.FrameDebug, "RiskDlgViewModel->EnsureModelAndFieldsExist() - Create Extended fields DONE");
            }
            else
            {
                Classes.Log.Msg("", TLogLevel.LogMoreDebug, TLogType.FrameDebug, "RiskDlgViewModel->EnsureModelAndFieldsExist() - Extended fields exists");
            }
        }

        /// <summary>
        /// Slår ihop en dubblett av kolumnen accountclaimconnection-str med den sista sådana kolumnen och tar bort dubbletten.
        /// </summary>
        private void RemoveDuplicateAccountClaimConnectionNodes(TGridMd aGridModel)
        {
            TMd accountClaimModel = null;
            // The backward scan finds the last column with this id, which becomes the target that
            // keeps the merged values.
            for (int i = aGridModel.ModelCount() - 1; i >= 0; i--)
            {
                TMd model = aGridModel.GetModel(i);
                if (model.Id == "accountclaimconnection-str")
                {
                    accountClaimModel = model;
                    break;
                }
            }

            // The forward scan meets the first column with the id; if that column is not the
            // target, it is merged into the target and removed.
            for (int i = 0; i < aGridModel.ModelCount(); i++)
            {
                TMd model = aGridModel.GetModel(i);

                if (model.Id == "accountclaimconnection-str" && accountClaimModel != null && model != accountClaimModel)
                {
                    // The merge goes row by row over the duplicate's rows and reads the target at
                    // the same index j.
                    for (int j = 0; j < model.ModelCount(); j++)
                    {
                        string first = (accountClaimModel.GetModel(j) as TStrMd).Value;
                        string second = (model.GetModel(j) as TStrMd).Value;
                        // A row where the duplicate is blank leaves the target value unchanged.
                        if (!string.IsNullOrEmpty(second.Trim()))
                        {
                            // Tokens are trimmed and kept once each, in order, with the target's
                            // first: target 'A, B' and duplicate 'B,C' give 'A, B, C'.
                            string[] firstTokens = first.Split(',');
                            string[] secondTokens = second.Split(',');

                            var uniqueValues = new List<string>();
                            foreach (var value in firstTokens)
                            {
                                string sanitzatedValue = value.Trim();
                                if (!uniqueValues.Contains(sanitzatedValue))
                                    uniqueValues.Add(sanitzatedValue);
                            }
                            foreach (var value in secondTokens)
                            {
                                string sanitzatedValue = value.Trim();
                                if (!uniqueValues.Contains(sanitzatedValue))
                                    uniqueValues.Add(sanitzatedValue);
                            }

                            var sb = new StringBuilder();
                            for (int k = 0; k < uniqueValues.Count; k++)
                            {
                                sb.Append(uniqueValues[k]);
                                if (k < uniqueValues.Count - 1)
                                    sb.Append(", ");
                            }
                            
                            (accountClaimModel.GetModel(j) as TStrMd).Value = sb.ToString();
                        }
                        
                    }

                    // The break ends the scan right after the removal, so at most one duplicate is
                    // merged per call and the loop does not go on over shifted indexes.
                    aGridModel.RemoveModel(model);
                    break;
                }
            }
        }

        private void CreateVisualDataModel(TGridMd aGridModel)
        {
            // The handler is detached while the items are rebuilt and attached again afterwards,
            // so the rebuild does not reach it.
            RiskItems.CollectionChanged -= RiskItemsOnCollectionChanged;
            RiskItems.Clear();

            for (int i = 0; i < aGridModel.RowCount(); i++)
            {
                RiskItems.Add(new RiskRowItemVM(aGridModel, i)); //Från grid:en till rad-element. Kolumn sker i getter och setter
                
            }

            RiskItems.CollectionChanged += RiskItemsOnCollectionChanged;
        }

        private void RiskItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:    break;
                case NotifyCollectionChangedAction.Remove:
                    // Item n wraps grid row n, so removing item n deletes grid row n and keeps the
                    // two lists aligned. Add is ignored because AddNewItem creates the grid row
                    // itself.
                    _inherentRiskGrid.DeleteRow(e.OldStartingIndex);
                    NotifyPropertyChanged("CanDeleteRows");
                    break;
                case NotifyCollectionChangedAction.Replace: break;
                case NotifyCollectionChangedAction.Move: break;
                case NotifyCollectionChangedAction.Reset: break;
            }
            
        }

        /// <summary>
        /// The grid that every row item wraps; EnsureModelAndFieldsExist replaces it when the model
        /// is missing.
        /// </summary>
        private TGridMd _inherentRiskGrid;
    }
}
