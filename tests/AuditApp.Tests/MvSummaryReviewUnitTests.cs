/*
 * Tests the summary review's check of special risks. NewUnit puts one special-risk row, tied to
 * post 1460 and claim 1460-V, into the customer knowledge form's risk grid and creates an empty
 * audit step list for that post. Errors runs AuditErrorsControles against the shared error
 * register, which it clears before and after, and returns the reported Guids in order.
 * NotConnected stays while no special-risk step is connected to the risk. ClaimNotCovered stays
 * while no special-risk step lists the claim. The second test saves and reloads a step.
 */
using AuditStorageUnit;
using ErrorRegistrationUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvSummaryReviewUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class MvSummaryReviewUnitTests
    {
        // A file whose customer knowledge form holds one special risk on post 1460 (claim 1460-V) and whose audit
        // programme holds post 1460 with no steps yet.
        static TAuditStorageUnit NewUnit(out TMd Steps)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Year = Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            // AddModel returns the child, so this chain builds
            // years/current/audit-template/audit-programme-list/1460/audit-step-list and hands
            // back the last node.
            Steps = Year.AddModel(new TMd("audit-template"), false).AddModel(new TMd("audit-programme-list"), false).AddModel(new TMd("1460"), false).AddModel(new TMd("audit-step-list"), false);
            TMvFormItemMd Item = (TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TCustomerKnowledgeDescriptionModel", "customer-knowledge", "Kundkännedom", 0, "{A}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            // FormDataNeeded creates the form model, and the grid goes into it. GetCell takes the
            // column first, so the column order fixes the indexes: 0 text, 1 special-risk flag, 2
            // post, 3 claim.
            TGridMd Grid = (TGridMd)Item.FormDataNeeded().AddModel(new TGridMd("inherentrisk-grid"), false);
            Grid.AddModel(new TColMd("inherentrisknot-str", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("inherentspecialrisk-toggel", new TBoolMd("", false, true)), false);
            Grid.AddModel(new TColMd("postconnectionlist-str", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("accountclaimconnection-str", new TStrMd("", "")), false);
            int Row = Grid.AddRow();
            ((TStrMd)Grid.GetCell(0, Row)).Value = "Lager svårvärderat";
            ((TBoolMd)Grid.GetCell(1, Row)).Value = true;
            ((TStrMd)Grid.GetCell(2, Row)).Value = "1460";
            ((TStrMd)Grid.GetCell(3, Row)).Value = "1460-V";
            return Unit;
        }

        static TStepMd AddStep(TMd Steps, string Guid, string PostTypeRefs, bool SpecialRisk)
        {
            TStepMd Step = (TStepMd)Steps.AddModel(new TStepMd(Guid, "Inventering", "Närvaro vid inventering", PostTypeRefs), false);
            // Each step gets one when with ref "bokslut"; its last argument is the special-risk
            // flag the check looks at.
            Step.AddWhen(new TWhen(Step, "bokslut", "", "", "", default(ReTypes.TWhenStatusSet), "", SpecialRisk));
            return Step;
        }

        static string[] Errors(TAuditStorageUnit Unit)
        {
            // The register is a shared instance, so it is cleared before the check and again after
            // reading.
            TRegisterError Register = TRegisterError.GetInstance();
            Register.RemoveAllErrors();
            TMvSummaryReviewOneModel.AuditErrorsControles(Unit);
            string[] Result = new string[Register.ErrorCount];
            for (int I = 0; I < Result.Length; I++)
                Result[I] = Register.get_Errors(I).Guid;
            Register.RemoveAllErrors();
            return Result;
        }

        const string NotConnected = "{D3C2C11C-E012-45CA-8043-ECA2A3FCC99A}";
        const string ClaimNotCovered = "{EF6C752F-9B16-480A-9FC7-AB25E5A3C72E}";

        [Fact]
        public void SpecialRisk_WithoutAnAuditStepAnsweringIt_IsWarnedOf()
        {
            TAuditStorageUnit Unit = NewUnit(out TMd Steps);
            Assert.Equal(new[] { NotConnected, ClaimNotCovered }, Errors(Unit));

            // A step answering a special risk, but of another claim: the risk has an action, its claim none.
            TStepMd Step = AddStep(Steps, "{S1}", "1460-E", true);
            // A special-risk step of claim 1460-E clears NotConnected, but 1460-V is still
            // uncovered.
            Assert.Equal(new[] { ClaimNotCovered }, Errors(Unit));

            // A step of the claim that answers no special risk does not count.
            AddStep(Steps, "{S2}", "1460-V", false);
            Assert.Equal(new[] { ClaimNotCovered }, Errors(Unit));

            // PostTypeRefs holds comma-separated claims; adding 1460-V to the special-risk step
            // clears both warnings.
            Step.PostTypeRefs = "1460-E,1460-V";
            Assert.Empty(Errors(Unit));
        }

        [Fact]
        public void AuditSteps_AreKeptInTheFile()
        {
            TAuditStorageUnit Unit = NewUnit(out TMd Steps);
            AddStep(Steps, "{S1}", "1460-V", true);
            System.IO.MemoryStream Saved = new System.IO.MemoryStream();
            Unit.ModelManager.SaveToStream("1", new Borland.Vcl.TStream(Saved));

            TAuditStorageUnit Read = new TAuditStorageUnit();
            Saved.Position = 0;
            Read.ModelManager.LoadFromStream("1", new Borland.Vcl.TStream(Saved));

            // The step list is found again by post; Step[0] is the step's first when, and its Step
            // points back to the reloaded step.
            TStepMd Step = (TStepMd)TAuditStepHandler.FindAuditStepListModelUnderPost(Read, "1460", 1).GetModel(0);
            Assert.Equal("{S1}", Step.Guid);
            Assert.Equal("Närvaro vid inventering", Step.Text);
            Assert.Equal("1460-V", Step.PostTypeRefs);
            Assert.Equal(1, Step.WhenListCount());
            Assert.Equal("bokslut", Step[0].WhenRef);
            Assert.True(Step[0].SpecialRisk);
            Assert.Same(Step, Step[0].Step);
            // The reloaded file raises no warnings, since the special-risk step for 1460-V came
            // back.
            Assert.Empty(Errors(Read));
        }
    }
}
