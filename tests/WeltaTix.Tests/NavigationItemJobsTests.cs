/*
 * Runs the open document's navigation items through a real content frame, whose view manager
 * replaces the main form's. The static constructor adds TViews to the WPF view factory, so forms
 * without a frame get a TTestView that records what the view manager does, and framed forms get
 * the TAuditMvView. TCommands records command names and shows the account-balance view for that
 * one name. The constructor registers answers, navigation, mock and commands, starts the app with
 * a new document, then swaps in the frame's view manager; Dispose frees the app and resets the
 * main-form, navigation and message globals. Each test reads the result back from
 * Frame.CYVEVIAViewManager.View.
 */
using System;
using System.Collections.Generic;
using AuditAppUnit;
using AuditDelphiContentViewFrameUnit;
using AuditMvModelUnit;
using DataModelTypes;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The open document's navigation items run through the main form's view manager. The main window's AuditViewManager
    /// and the program's commands and views are WPF (they do not load under Mono): the main form's view manager here is
    /// the one AuditViewManager hands its models to, its content frame's, whose view ActiveView() answers.
    /// </summary>
    public class NavigationItemJobsTests : IDisposable
    {
        /// <summary>
        /// Records the model, options, container, opening and close result the view manager gives
        /// it. Observers and saving do nothing.
        /// </summary>
        class TTestView : IMEPView
        {
            public object Model, Options;
            public Borland.Vcl.TWinControl Container;
            public bool Opened;
            /// <summary>
            /// Stays null until ViewClose is called.
            /// </summary>
            public TViewResult? Closed;
            public void SetModel(object aModel, object aOptions) { Model = aModel; Options = aOptions; }
            public object GetModel() { return Model; }
            public object GetInstance() { return this; }
            public void FreeInterface(out object ObjectReference) { ObjectReference = null; }
            public void Embed(Borland.Vcl.TWinControl aContainer) { Container = aContainer; }
            public void Disembed() { Container = null; }
            public void ViewOpen() { Opened = true; }
            public void ViewClose(TViewResult aViewResult) { Closed = aViewResult; }
            public void SaveDataToModel() { }
            public void AddObserver(IMEPViewObserver Observer) { }
            public void RemoveObserver(IMEPViewObserver Observer) { }
        }

        // as the program's WPF view creator: a view of each form without a frame (the forms with one, the account balances
        // and the audit steps get none)
        class TViews : WpfViewFactoryUnit.TWpfViewFactory.TCreator
        {
            /// <summary>
            /// Makes a TTestView only for a TAuditMvModel whose form has no frame; otherwise it
            /// returns false with a null view. The audit-step test shows such a model then gets no
            /// view here.
            /// </summary>
            public override bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView)
            {
                NewView = Model is TAuditMvModel && !AuditMvViewUnit.TAuditMvView.HasFrame(((TAuditMvModel)Model).GetAuditFormMd()) ? new TTestView() : null;
                return NewView != null;
            }
        }

        // as the start's ProgramCommands: the balance view command shows the account balances (ShowAccountBalanceViewCommand.Execute's call)
        class TCommands : IProgramCommands
        {
            /// <summary>
            /// Command names in the order they ran.
            /// </summary>
            public readonly List<string> Run = new List<string>();
            public void ExecuteCommand(string CommandName)
            {
                Run.Add(CommandName);
                // Builds the balances model through the audit manager and shows it in the main
                // form's view manager, which the constructor made the frame's.
                if (CommandName == "ShowAccountBalanceView")
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.AuditManager.InsertAccountsBalancesModel(), null);
            }
        }

        /// <summary>
        /// Runs once for the class, so the creator is added to the process-wide factory once and
        /// not for every test.
        /// </summary>
        static NavigationItemJobsTests()
        {
            WpfViewFactoryUnit.TWpfViewFactory.AddCreator(new TViews());
        }

        readonly WeltaTix.ViewModel.NavigationViewModel Navigation = new WeltaTix.ViewModel.NavigationViewModel();
        readonly TAuditDelphiContentViewFrame Frame = new TAuditDelphiContentViewFrame(null);
        readonly TCommands Commands = new TCommands();
        readonly AuditApp App;

        public NavigationItemJobsTests()
        {
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(new CommandJobsTests.TAnswers());
            NavigationViewInterface.TNavigationViewServices.NavigationView = Navigation;
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // Registered per test instance, so the program's command calls reach this test's
            // TCommands.
            DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IProgramCommands), Commands);
            App = new AuditApp();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
            Assert.True(App.NewAppDocument());
            App.ActiveStorageUnit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            // Must follow Init and NewAppDocument: every view shown from here on goes to the
            // frame.
            App.MainForm.ViewManager = Frame.CYVEVIAViewManager;
        }

        public void Dispose()
        {
            App.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            NavigationViewInterface.TNavigationViewServices.NavigationView = null;
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
        }

        TMvFormItemMd AddForm(string ModelClassName, string FormId)
        {
            return (TMvFormItemMd)App.ActiveStorageUnit.GetTreeModel(false).AddModel(new TMvFormItemMd(ModelClassName, FormId, FormId, 0, "{" + FormId + "}", false, false, TItemType.itemStandard, true, TVisible.vsAlways), true);
        }

        TMvFormItemMd AddCheckList(string FormId)
        {
            // The check-list model's class name comes from its metaclass.
            return AddForm(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.Metaclass.Instance), FormId);
        }

        /// <summary>
        /// Copies the subitems, the columns after the caption, into an array the assertions can
        /// compare.
        /// </summary>
        static string[] Items(Borland.Vcl.TListItem Item)
        {
            string[] Result = new string[Item.SubItems.Count];
            for (int I = 0; I < Result.Length; I++)
                Result[I] = Item.SubItems.get_Strings(I);
            return Result;
        }

        /// <summary>
        /// A null view casts to null; any view other than a TTestView makes the cast throw.
        /// </summary>
        TTestView Shown()
        {
            return (TTestView)Frame.CYVEVIAViewManager.View;
        }

        [Fact]
        public void ActivatingAFormItemMakesFillsAndOpensItsViewInTheContentFrameAndAModelWithoutViewShowsNone()
        {
            TMvFormItemMd Item = AddCheckList("fundamental data");
            Navigation.Activate(Item);

            TTestView View = Shown();
            TAuditMvModel Model = (TAuditMvModel)View.Model;
            // Activation makes the form's data and hands the view a model addressed at the item's
            // form.
            Assert.Equal(Item.GetMvAddress(), Model.MvFormAddress);
            Assert.NotNull(Item.GetAuditFormMd());
            Assert.Same(Item.GetAuditFormMd(), Model.GetAuditFormMd());
            // Editable, since AddForm passes false for the read-only flag.
            Assert.False(((AuditMvViewUnit.TAuditMvViewOptions)View.Options).ReadOnly);
            Assert.Same(Frame, View.Container);
            Assert.True(View.Opened);
            Assert.Same(Item, Navigation.ActiveItem);

            // the audit steps get no view here: the form's view is closed and taken away, and none is shown
            App.ShowAuditStepView("P7");
            // Showing the audit step closes the form's view with vrCancel and takes it out of the
            // frame, and nothing replaces it.
            Assert.Equal(TViewResult.vrCancel, View.Closed);
            Assert.Null(View.Container);
            Assert.Null(Frame.CYVEVIAViewManager.View);
        }

        /// <summary>
        /// Each row gives a model class, the address of a string model in its form, and the field
        /// of the frame expected to show that value.
        /// </summary>
        [Theory]
        [InlineData("TMvPlanningMemoModel", "conclusion", "MvMemo1")]
        [InlineData("TMvReevaluationPlanningModel", "reconsideration-of-acc-est", "MvMemo1")]
        [InlineData("TMvEventsAndObservationsPlanningModel", "own-text", "OwnTextMvMemo")]
        [InlineData("TMvRelatedPartiesModel", "descriptiontext-memo", "ConclusionMvMemo")]
        [InlineData("TMvUnderstandingTheClientModel", "descriptiontext-memo", "ConclusionMvMemo")]
        public void AFormItemWithAFrameIsShownInTheDelphiViewThatHoldsItsFrameShowingTheFormsValues(string ModelClassName, string Address, string MemoName)
        {
            TMvFormItemMd Item = AddForm(ModelClassName, ModelClassName);
            ((TStrMd)Item.FormDataNeeded().GetModelWithAddress(Address)).Value = "Checked with the owner";
            Navigation.Activate(Item);

            AuditMvViewUnit.TAuditMvView View = Assert.IsType<AuditMvViewUnit.TAuditMvView>(Frame.CYVEVIAViewManager.View);
            Assert.Equal(Item.GetMvAddress(), ((TAuditMvModel)((IMEPView)View).GetModel()).MvFormAddress);
            Assert.Same(Frame, View.Parent);
            // The view holds exactly one control, the frame, which implements IAuditViewGui.
            Assert.Equal(1, View.ControlCount);
            Borland.Vcl.TControl Gui = View.get_Controls(0);
            Assert.IsAssignableFrom<AuditMvViewUnit.IAuditViewGui>(Gui);
            Assert.True(Gui.Enabled);
            // GetField without binding flags finds only public fields, so MemoName must be a
            // public field of the frame's class.
            Assert.Equal("Checked with the owner", ((MvModelViewControlsUnit.TMvMemo)Gui.GetType().GetField(MemoName).GetValue(Gui)).Text);
        }

        [Fact]
        public void AReadOnlyFormItemsFrameTakesNoInput()
        {
            TMvFormItemMd Item = (TMvFormItemMd)App.ActiveStorageUnit.GetTreeModel(false).AddModel(new TMvFormItemMd("TMvPlanningMemoModel", "memo", "memo", 0, "{memo}", false, true, TItemType.itemStandard, true, TVisible.vsAlways), true);
            Navigation.Activate(Item);
            // The sixth argument is true here, and the frame is disabled.
            Assert.False(((AuditMvViewUnit.TAuditMvView)Frame.CYVEVIAViewManager.View).get_Controls(0).Enabled);
        }

        [Fact]
        public void ACommandItemRunsItsNamedCommandAndAWorkPaperItemShowsTheFormOfItsPost()
        {
            // the document's accounts database: two accounts with their balances of the document's year
            AuditStorageUnit.TAuditStorageUnit Document = App.ActiveStorageUnit;
            Document.FinancialYears.AddFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            AccountsManagerInterfaceUnit.IAccountsManager AM = Document.AccountsManager;
            AccountsManagerInterfaceUnit.IFinancialYear Year = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            AM.AddOrModifyFinancialYear(Year);
            // Each row is account id, name, opening and closing balance.
            foreach (var Row in new[] { Tuple.Create("1910", "Kassa", 60m, 100m), Tuple.Create("2440", "Leverantörsskulder", -20m, -300m) })
            {
                AccountsManagerInterfaceUnit.IAccount Account = AM.NewAccount();
                Account.AccountId = Row.Item1;
                Account.SetAccountName(Row.Item2);
                AM.AddOrModifyAccount(Account);
                AccountsManagerInterfaceUnit.IBalance Balance = AM.GetFinancialYearBalance(Account.UniqueId, Year.GetUniqueId());
                Balance.SetOpening(Row.Item3);
                Balance.SetClosing(Row.Item4);
                AM.AddOrModifyBalance(Balance);
            }

            TMd Tree = App.ActiveStorageUnit.GetTreeModel(false);
            TCommandItemMd Balances = (TCommandItemMd)Tree.AddModel(new TCommandItemMd("{C1}", "Saldobalans", "ShowAccountBalanceView"), true);
            Navigation.Activate(Balances);
            // Activating a command item runs its named command through the registered
            // IProgramCommands.
            Assert.Equal(new[] { "ShowAccountBalanceView" }, Commands.Run.ToArray());
            // the view the audit manager makes of the balances
            AccountsBalancesViewUnit.TAccountsBalancesView View = Assert.IsType<AccountsBalancesViewUnit.TAccountsBalancesView>(Frame.CYVEVIAViewManager.View);
            Assert.IsType<AccountsBalancesModelUnit.TAccountsBalancesModel>(((IMEPView)View).GetModel());
            Assert.Same(Frame, View.Parent);
            Assert.Equal(2, View.ListView.Items.Count);
            Assert.Equal("1910", View.ListView.Items[0].Caption);
            // The columns are name, opening and closing. The expected text is formatted with "N2"
            // in the current culture, as the view's text is expected to be.
            Assert.Equal(new[] { "Kassa", 60m.ToString("N2"), 100m.ToString("N2") }, Items(View.ListView.Items[0]));
            Assert.Equal("2440", View.ListView.Items[1].Caption);
            Assert.Equal(new[] { "Leverantörsskulder", (-20m).ToString("N2"), (-300m).ToString("N2") }, Items(View.ListView.Items[1]));

            // WorkPaperViewCommand runs the work paper of a post
            TMvFormItemMd Form = AddForm("TMvWorkPaperModel", "10a");
            // The post is given as "10A" while the form was added as "10a", and ExecuteWorkPaper
            // still finds and shows it.
            Tree.AddModel(new TWorkpaperItemMd("10A", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{W1}", false, TItemType.itemStandard, true), true);
            Assert.True(TWorkpaperItemMd.ExecuteWorkPaper(App.ActiveStorageUnit, "10A"));
            Assert.IsType<MvWorkPaperUnit.TMvWorkPaperModel>(Form.GetAuditFormMd());
            Assert.Equal(Form.GetMvAddress(), ((TAuditMvModel)Shown().Model).MvFormAddress);
        }

        [Fact]
        public void ShowRowManagerShowsTheRowsOfTheRowManagerPickedInItsComboBox()
        {
            AuditStorageUnit.TAuditStorageUnit Document = App.ActiveStorageUnit;
            // With this order, combo index 0 is the income statement and index 1 the balance
            // sheet, as the assertions show.
            foreach (var Rows in new[] { Tuple.Create(AuditStorageUnit.TAuditStorageUnit.cIncomeStatement, "{R1}", "Nettoomsättning"), Tuple.Create(AuditStorageUnit.TAuditStorageUnit.cBalanceSheet, "{B1}", "Kassa") })
            {
                AccountRows.TDataRowManager Manager = new AccountRows.TDataRowManager(Document.AccountRowModelManager.AccountList, Document.AccountRowModelManager) { Id = Rows.Item1 };
                new AccountRows.TDataRow(Manager) { Id = Rows.Item2, Caption = Rows.Item3 };
                Document.AccountRowModelManager.AddModel(Manager);
            }
            // Views -> show row manager (ShowAccountRowManagerViewCommand.Execute's call), the balance sheet last picked
            ReRowManagerDocumentUnit.TReRowManagerModel Model = Document.AuditManager.InsertReRowManagerModel();
            // Set before the view opens, so it opens on the balance sheet.
            Model.LastSelectRowManagerComboBoxIndex = 1;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(Model, null);

            ReRowManagerDocumentUnit.TReRowManagerView View = Assert.IsType<ReRowManagerDocumentUnit.TReRowManagerView>(Frame.CYVEVIAViewManager.View);
            Assert.Same(Frame, View.Parent);
            Assert.Equal(1, View.RowManagerComboBox.ItemIndex);
            Assert.Equal(1, View.ListView.Items.Count);
            Assert.Equal("{B1}", View.ListView.Items[0].Caption);
            Assert.Equal(new[] { "Kassa" }, Items(View.ListView.Items[0]));

            // the user picks the income statement
            View.RowManagerComboBox.ItemIndex = 0;
            // The change handler is called directly, as the user's pick would call it.
            View.RowManagerComboBox.OnChange(View.RowManagerComboBox);
            Assert.Equal(1, View.ListView.Items.Count);
            Assert.Equal("{R1}", View.ListView.Items[0].Caption);
            Assert.Equal(new[] { "Nettoomsättning" }, Items(View.ListView.Items[0]));
            // The pick is written back to the model.
            Assert.Equal(0, Model.LastSelectRowManagerComboBoxIndex);
        }

        [Fact]
        public void AQueuedFormItemIsShownAndBecomesTheActivePageOnlyWhenSetToBe()
        {
            // the queue runs at once where there is no UI thread
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            TMvFormItemMd Fundamental = AddCheckList("fundamental data");
            TMvFormItemMd Assignment = AddCheckList("assignment");
            // The page active before the queued commands run.
            TMd Page = Navigation.ActiveItem;

            // the signature panel's "fill in the assignment list"
            App.EnqueueCommand("ExecuteItemMdCommand", Assignment.GetAddress().GetAsString());
            Assert.Equal(Assignment.GetMvAddress(), ((TAuditMvModel)Shown().Model).MvFormAddress);
            // Shown, but without SetActivePage the active item stays as it was.
            Assert.Same(Page, Navigation.ActiveItem);

            // "go to the import data form"
            Fundamental.SetActivePage = true;
            App.EnqueueCommand("ExecuteItemMdCommand", Fundamental.GetAddress().GetAsString());
            Assert.Equal(Fundamental.GetMvAddress(), ((TAuditMvModel)Shown().Model).MvFormAddress);
            // With SetActivePage set, the item also becomes the active page.
            Assert.Same(Fundamental, Navigation.ActiveItem);
        }
    }
}
