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
        class TTestView : IMEPView
        {
            public object Model, Options;
            public Borland.Vcl.TWinControl Container;
            public bool Opened;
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

        // as the program's view creator: a view of each form and of the account balances (the audit steps get none)
        class TViews : WpfViewFactoryUnit.TWpfViewFactory.TCreator
        {
            public override bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView)
            {
                NewView = Model is MvAuditStepUnit.TMvAuditStepModel ? null : new TTestView();
                return NewView != null;
            }
        }

        // as the start's ProgramCommands: the balance view command shows the account balances (ShowAccountBalanceViewCommand.Execute's call)
        class TCommands : IProgramCommands
        {
            public readonly List<string> Run = new List<string>();
            public void ExecuteCommand(string CommandName)
            {
                Run.Add(CommandName);
                if (CommandName == "ShowAccountBalanceView")
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.AuditManager.InsertAccountsBalancesModel(), null);
            }
        }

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
            DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IProgramCommands), Commands);
            App = new AuditApp();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
            Assert.True(App.NewAppDocument());
            App.ActiveStorageUnit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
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
            return AddForm(TMd.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.Metaclass.Instance), FormId);
        }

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
            Assert.Equal(Item.GetMvAddress(), Model.MvFormAddress);
            Assert.NotNull(Item.GetAuditFormMd());
            Assert.Same(Item.GetAuditFormMd(), Model.GetAuditFormMd());
            Assert.False(((AuditMvViewUnit.TAuditMvViewOptions)View.Options).ReadOnly);
            Assert.Same(Frame, View.Container);
            Assert.True(View.Opened);
            Assert.Same(Item, Navigation.ActiveItem);

            // the audit steps get no view here: the form's view is closed and taken away, and none is shown
            App.ShowAuditStepView("P7");
            Assert.Equal(TViewResult.vrCancel, View.Closed);
            Assert.Null(View.Container);
            Assert.Null(Frame.CYVEVIAViewManager.View);
        }

        [Fact]
        public void ACommandItemRunsItsNamedCommandAndAWorkPaperItemShowsTheFormOfItsPost()
        {
            TMd Tree = App.ActiveStorageUnit.GetTreeModel(false);
            TCommandItemMd Balances = (TCommandItemMd)Tree.AddModel(new TCommandItemMd("{C1}", "Saldobalans", "ShowAccountBalanceView"), true);
            Navigation.Activate(Balances);
            Assert.Equal(new[] { "ShowAccountBalanceView" }, Commands.Run.ToArray());
            Assert.IsType<AccountsBalancesModelUnit.TAccountsBalancesModel>(Shown().Model);

            // WorkPaperViewCommand runs the work paper of a post
            TMvFormItemMd Form = AddForm("TMvWorkPaperModel", "10a");
            Tree.AddModel(new TWorkpaperItemMd("10A", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{W1}", false, TItemType.itemStandard, true), true);
            Assert.True(TWorkpaperItemMd.ExecuteWorkPaper(App.ActiveStorageUnit, "10A"));
            Assert.IsType<MvWorkPaperUnit.TMvWorkPaperModel>(Form.GetAuditFormMd());
            Assert.Equal(Form.GetMvAddress(), ((TAuditMvModel)Shown().Model).MvFormAddress);
        }

        [Fact]
        public void AQueuedFormItemIsShownAndBecomesTheActivePageOnlyWhenSetToBe()
        {
            // the queue runs at once where there is no UI thread
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            TMvFormItemMd Fundamental = AddCheckList("fundamental data");
            TMvFormItemMd Assignment = AddCheckList("assignment");
            TMd Page = Navigation.ActiveItem;

            // the signature panel's "fill in the assignment list"
            App.EnqueueCommand("ExecuteItemMdCommand", Assignment.GetAddress().GetAsString());
            Assert.Equal(Assignment.GetMvAddress(), ((TAuditMvModel)Shown().Model).MvFormAddress);
            Assert.Same(Page, Navigation.ActiveItem);

            // "go to the import data form"
            Fundamental.SetActivePage = true;
            App.EnqueueCommand("ExecuteItemMdCommand", Fundamental.GetAddress().GetAsString());
            Assert.Equal(Fundamental.GetMvAddress(), ((TAuditMvModel)Shown().Model).MvFormAddress);
            Assert.Same(Fundamental, Navigation.ActiveItem);
        }
    }
}
