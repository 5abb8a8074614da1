/*
 * These tests open form models through navigation items in a document that has two years. They
 * check that each view's InitGui copies the model's values into its controls. Open adds a form
 * item to the tree, executes it, and fetches the model stored at the item's address. The events
 * view reads the global application object, so that test installs one that holds the document and
 * restores the old one in finally.
 */
using Borland.Vcl;
using AuditStorageUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvPlanning_PlanningMemoViewUnit;
using MvPlanningUnit;
using MvRelatedPartiesViewUnit;
using MvUnderstandingTheClientViewUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The planning, related-parties and understanding-the-client views showing their form models of a document.</summary>
    public class AuditViewsTests
    {
        static TAuditStorageUnit Document(out TItemMd Tree)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("previous"), false);
            Years.AddModel(new TMd("current"), false);
            Tree = Unit.GetTreeModel(true);
            return Unit;
        }

        /// <summary>
        /// Execute is expected to create the form model at the item's address; a model of another
        /// class there makes the cast throw, and a missing model gives null.
        /// </summary>
        static T Open<T>(TAuditStorageUnit Unit, TItemMd Tree, string ClassName, string Id) where T : TMd
        {
            TMvFormItemMd Item = (TMvFormItemMd)Tree.AddModel(new TMvFormItemMd(ClassName, Id, Id, 0, "{" + Id + "}", false, false, TItemType.itItem, true, TVisible.vsAlways), false);
            Item.Execute();
            return (T)Unit.ModelManager.GetModelWithAddress(Item.GetMvAddress());
        }

        [Fact]
        public void The_views_show_their_form_models_and_the_models_take_their_captions()
        {
            TItemMd Tree;
            TAuditStorageUnit Unit = Document(out Tree);
            TMvPlanningMemoModel Memo = Open<TMvPlanningMemoModel>(Unit, Tree, "TMvPlanningMemoModel", "PlanningMemo");
            ((TStrMd)Memo.GetModelWithAddress("conclusion")).Value = "Plan the stock count";
            ((TBoolMd)Memo.GetModelWithAddress("add-to-pm")).Value = true;
            TMvRelatedPartiesModel Related = Open<TMvRelatedPartiesModel>(Unit, Tree, "TMvRelatedPartiesModel", "RelatedParties");
            ((TStrMd)Related.GetModelWithAddress("descriptiontext-memo")).Value = "Loans to the owner";
            TMvUnderstandingTheClientModel Client = Open<TMvUnderstandingTheClientModel>(Unit, Tree, "TMvUnderstandingTheClientModel", "Client");
            ((TStrMd)Client.GetModelWithAddress("descriptiontext-memo")).Value = "A family business";

            // One panel with no owner serves as the parent of every frame in the test.
            TPanel Parent = new TPanel(null);
            TMvPlanning_PlanningMemoFrame MemoView = new TMvPlanning_PlanningMemoFrame(null);
            MemoView.InitGui(Parent, Unit, Memo);
            Assert.Equal("Plan the stock count", MemoView.MvMemo1.Text);
            Assert.True(MemoView.Print_to_PM_Conclusion_MvCheckBox.Checked);

            TMvRelatedPartiesFrame RelatedView = new TMvRelatedPartiesFrame(null);
            RelatedView.InitGui(Parent, Unit, Related);
            Assert.Equal("Loans to the owner", RelatedView.ConclusionMvMemo.Text);

            TMvUnderstandingTheClientFrame ClientView = new TMvUnderstandingTheClientFrame(null);
            ClientView.InitGui(Parent, Unit, Client);
            Assert.Equal("A family business", ClientView.ConclusionMvMemo.Text);

            // The memo model's own report note is headed by its view's conclusion label.
            PrintOwnReportUnit.TOwnReportPage Page = new PrintOwnReportUnit.TOwnReportPage("Planning");
            // The memo model adds exactly one note to the page, captioned with the memo view's
            // conclusion label and holding the conclusion text.
            Memo.AddOwnReportData(Unit, Tree, new ReTypes.TOwnReportOptions(), Page);
            Assert.Equal(1, Page.NoteCount);
            Assert.Equal(MemoView.ConclusionLabel.Caption, Page.get_Notes(0).Caption);
            Assert.Equal("Plan the stock count", Page.get_Notes(0).Text);
        }
            [Fact]
        public void The_reevaluation_and_events_views_show_their_planning_models()
        {
            TItemMd Tree;
            TAuditStorageUnit Unit = Document(out Tree);
            TMvReevaluationPlanningModel Reevaluation = Open<TMvReevaluationPlanningModel>(Unit, Tree, "TMvReevaluationPlanningModel", "Reevaluation");
            ((TStrMd)Reevaluation.GetModelWithAddress("reconsideration-of-acc-est")).Value = "Stock valuation kept";
            TMvEventsAndObservationsPlanningModel Events = Open<TMvEventsAndObservationsPlanningModel>(Unit, Tree, "TMvEventsAndObservationsPlanningModel", "EventsAndObservations");
            ((TStrMd)Events.GetModelWithAddress("own-text")).Value = "New warehouse";
            ((TBoolMd)Events.GetModelWithAddress("editnotes")).Value = true;

            TPanel Parent = new TPanel(null);
            MvPlanning_ReevaluationViewUnit.TMvPlanning_ReevaluationFrame ReevaluationView = new MvPlanning_ReevaluationViewUnit.TMvPlanning_ReevaluationFrame(null);
            ReevaluationView.InitGui(Parent, Unit, Reevaluation);
            Assert.Equal("Stock valuation kept", ReevaluationView.MvMemo1.Text);

            // the events view asks the application's open document for its language
            AuditAppUnit.TAuditApp OldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            AuditAppUnit.TAuditApp App = new AuditAppUnit.AuditApp();
            App.AuditStorageUnitList.Add(Unit, true);
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            try
            {
                MvPlanning_EventsAndObservationsPlanningViewUnit.TMvPlanning_EventsAndObservationsPlanningFrame EventsView = new MvPlanning_EventsAndObservationsPlanningViewUnit.TMvPlanning_EventsAndObservationsPlanningFrame(null);
                EventsView.InitGui(Parent, Unit, Events);
                // With "editnotes" true, the edit box is checked and the own-text memo is visible,
                // and opening the view leaves the model's text unchanged.
                Assert.True(EventsView.EditCheckBox.Checked);
                Assert.True(EventsView.OwnTextMvMemo.Visible);
                Assert.Equal("New warehouse", ((TStrMd)Events.GetModelWithAddress("own-text")).Value);
                Assert.Equal("New warehouse", EventsView.OwnTextMvMemo.Text);
            }
            finally
            {
                AuditAppUnit.Units.AuditAppUnit.AuditApp = OldApp;
            }
        }
    }
}
