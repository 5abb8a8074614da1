/*
 * Tests the risk lists gathered from the company description forms, the summary judgement tree
 * item, and the risk panel. NewUnit builds a storage unit whose tree holds three opened forms and
 * one that is never opened. AddRisks fills a form's inherent risk grid the way the risk dialog
 * does. GetRisksByRiskTypeStrList is then asked for risks by kind and post and gives one list per
 * form. The panel test lists one form's risks and drives the risk dialog through the registered
 * event.
 */
using AuditStorageUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvSummaryJudgeMentListUnit;
using ReTypes;
using RiskFrameUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class RiskFrameUnitTests
    {
        // A file whose tree holds two company description forms, the fundamental data form and a form never opened.
        static TAuditStorageUnit NewUnit()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("current"), false);
            // Execute opens each of the next three items; the last item is only added to the tree.
            TItemMd Tree = Unit.GetTreeModel(true);
            ((TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TCustomerKnowledgeDescriptionModel", "customer-knowledge", "Kundkännedom", 0, "{A}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false)).Execute();
            ((TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 0, "{B}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false)).Execute();
            ((TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TInformationSystemCompanyDescriptionModel", "information-system", "Informationssystem", 0, "{C}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false)).Execute();
            Tree.AddModel(new TMvFormItemMd("TCustomerKnowledgeDescriptionModel", "not-opened", "Ej öppnad", 0, "{D}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            return Unit;
        }

        // The risk grid as the risk dialog makes it, with one row a risk.
        static void AddRisks(TMd Form, params object[][] Rows)
        {
            // Cells are read back by column index: 0 is the text, 1 the special flag and 2 the
            // post list. The account claim column is left empty.
            TGridMd Grid = (TGridMd)Form.AddModel(new TGridMd("inherentrisk-grid"), false);
            Grid.AddModel(new TColMd("inherentrisknot-str", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("inherentspecialrisk-toggel", new TBoolMd("", false, true)), false);
            Grid.AddModel(new TColMd("postconnectionlist-str", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("accountclaimconnection-str", new TStrMd("", "")), false);
            foreach (object[] R in Rows)
            {
                // Each row object gives text, special flag and post list, in that order.
                int Row = Grid.AddRow();
                ((TStrMd)Grid.GetCell(0, Row)).Value = (string)R[0];
                ((TBoolMd)Grid.GetCell(1, Row)).Value = (bool)R[1];
                ((TStrMd)Grid.GetCell(2, Row)).Value = (string)R[2];
            }
        }

        [Fact]
        public void Risks_OfTheCompanyDescriptionForms_ByKindAndPost()
        {
            TAuditStorageUnit Unit = NewUnit();
            ISortedFormMdGroupList Forms = TMvCompanyDescriptionModel.GetGroupSortedFormList(Unit);
            // Only the two company description forms that were opened are listed; the fundamental
            // data form and the never-opened form are not.
            Assert.Equal(2, Forms.FormCount);
            Assert.Equal("information-system", Forms.get_Forms(1).Id);

            AddRisks(Forms.get_Forms(0), new object[] { "Ny ägare", false, "1510" }, new object[] { "Lager svårvärderat", true, "1460,1510" });
            AddRisks(Forms.get_Forms(1), new object[] { "Behörigheter", false, "" });

            // Special risks only, for any post: this gives just the flagged row of the first form.
            IFormRiskList Special = TRisk_Frame.GetRisksByRiskTypeStrList(Unit, TRiskTypes.rtInherentSpecRisk, Forms, "", true);
            Assert.Equal(1, Special.FormRiskCount);
            Assert.Equal("Kundkännedom", Special[0].Caption);
            TInherentRiskObj Risk = (TInherentRiskObj)Special[0][0];
            Assert.Equal("Lager svårvärderat", Risk.Notation);
            Assert.Equal("1460,1510", Risk.PostConnections);

            // Both kinds together give one list per form with risks, and the first list holds its
            // two rows.
            IFormRiskList All = TRisk_Frame.GetRisksByRiskTypeStrList(Unit, TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk, Forms, "", true);
            Assert.Equal(2, All.FormRiskCount);
            Assert.Equal(2, All.get_FormRisks(0).RiskCount);

            // Filtering by post 1460 keeps only the row whose post list holds it, which is the
            // special one.
            IFormRiskList OfPost = TRisk_Frame.GetRisksByRiskTypeStrList(Unit, TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk, Forms, "1460", false);
            Assert.Equal(1, OfPost.FormRiskCount);
            Assert.Equal(1, OfPost[0].RiskCount);
            Assert.True(((TInherentRiskObj)OfPost[0].get_Risks(0)).SpecialRisk);

            // Control risks: the forms' written "control-risk" texts, before their inherent risks.
            Forms.get_Forms(1).AddModel(new TStrMd("control-risk", "Ingen behörighetskontroll"), false);
            // An empty control-risk text gives no entry, so only the second form is listed.
            Forms.get_Forms(0).AddModel(new TStrMd("control-risk", ""), false);
            IFormRiskList Control = TRisk_Frame.GetRisksByRiskTypeStrList(Unit, TRiskTypes.rtControlRisk, Forms, "", true);
            Assert.Equal(1, Control.FormRiskCount);
            Assert.Equal("Informationssystem", Control[0].Caption);
            Assert.Equal("Ingen behörighetskontroll", ((TControlRiskObj)Control[0][0]).RiskNote);
        }

        [Fact]
        public void SummaryJudgement_OpensUnderItsGroup()
        {
            TAuditStorageUnit Unit = NewUnit();
            // Added to the tree after NewUnit's items.
            TMvFormItemMd Item = (TMvFormItemMd)Unit.GetTreeModel(false).AddModel(new TMvFormItemMd("TMvSummaryJudgementListModel", "summary-judgement", "Sammanfattande bedömning", 0, "{E}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);

            // The address puts the id under a group of the same name below the first year.
            Assert.Equal("/root/years[1]/summary-judgement/summary-judgement", Item.GetMvAddress());
            Item.Execute();
            // Execute created the summary judgement model at that address.
            Assert.IsType<TMvSummaryJudgementListModel>(Unit.ModelManager.GetModelWithAddress(Item.GetMvAddress()));
        }
            [Fact]
        public void RiskPanel_ListsTheFormsRisks_AndAsksForTheRiskDialog()
        {
            TAuditStorageUnit Unit = NewUnit();
            TMd Form = TMvCompanyDescriptionModel.GetGroupSortedFormList(Unit).get_Forms(0);
            AddRisks(Form, new object[] { "Ny ägare", false, "1510" });
            MvViewUnit.TView View = new MvViewUnit.TView(null);
            View.ModelManager = Unit.ModelManager;
            // The view's base address points at the form, so the panel reads that form's risks.
            View.BaseAddress = Form.GetAddress().GetAsString();

            RiskPanelFrameUnit.TRiskPanel_Frame Panel = new RiskPanelFrameUnit.TRiskPanel_Frame(null);
            // Init gives a positive result for a form with one risk, and the label shows that
            // risk's text.
            Assert.True(Panel.Init(Unit, null, View) > 0);
            Assert.Equal("Ny ägare", Panel.RisksLabel.Caption);

            // The dialog (WPF) is asked for through the registered event; the risk it adds is shown after it.
            MvViewUnit.TView Asked = null;
            // The handler gets the view the panel passes and adds a row to its risk grid, as the
            // dialog would.
            DelphiToWpfEventsUnit.TWpfEvents.RegisterShowRiskDialogEvent((Storage, Owner, Kind, AView) =>
            {
                Asked = AView;
                TGridMd Grid = (TGridMd)AView.GetModel("inherentrisk-grid");
                ((TStrMd)Grid.GetCell(0, Grid.AddRow())).Value = "Lager";
            });
            try
            {
                Panel.RiskButton.Click();
            }
            finally
            {
                // Unregistered in finally so later tests never reach this handler.
                DelphiToWpfEventsUnit.TWpfEvents.RegisterShowRiskDialogEvent(null);
            }
            Assert.Same(View, Asked);
            // Risk texts are listed one per line, with the added risk after the first.
            Assert.Equal("Ny ägare\nLager", Panel.RisksLabel.Caption);
        }
    }
}
