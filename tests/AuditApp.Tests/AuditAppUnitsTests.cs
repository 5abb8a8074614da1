/*
 * Three test classes swap process-wide objects and check what they do. The first class replaces
 * the global main form and application object and always puts the old ones back in a finally
 * block. It then checks that building a step model turns off the form's start page, and that a
 * document's beta status is read only from its metadata. The second class sets one
 * TOpenDgdTemplates as the initialiser of two storage units, so it sees every template either unit
 * inserts. It then checks that closing it sends one close notice per template and empties both its
 * own list and the managers.
 */
using AuditStorageUnit;
using BetaVersionHandlerUnit;
using MvAuditStepUnit;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The 009 units that wait on the application object and the storage unit.</summary>
    public class AuditAppUnitsTests
    {
        [Fact]
        public void OpeningAnAuditStepLeavesTheStartPageAndHidesTheStepData()
        {
            // Both globals are saved before being replaced, so the finally block can restore them
            // even when an assertion fails.
            MvMainFormUnit.TMvMainForm OldForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
            AuditAppUnit.TAuditApp OldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            try
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm = new MvMainFormUnit.TMvMainForm();
                AuditAppUnit.Units.AuditAppUnit.AuditApp = new AuditAppUnit.AuditApp();
                // The flag is set on the application object, while the first assertion reads the
                // new main form's flag, so it is the step model's constructor that must leave the
                // form without a start page.
                AuditAppUnit.Units.AuditAppUnit.AuditApp.ShowStartPage = true;

                // The year comes before the post in the arguments, as the two assertions on Year
                // and Post show.
                TMvAuditStepModel Step = new TMvAuditStepModel(null, "2024", "1510");

                Assert.False(AuditAppUnit.Units.AuditAppUnit.NewMainForm.ShowStartPage);
                Assert.Equal("1510", Step.Post);
                Assert.Equal("2024", Step.Year);
                Assert.True(Step.HideStepData);
            }
            finally
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm = OldForm;
                AuditAppUnit.Units.AuditAppUnit.AuditApp = OldApp;
            }
        }

        [Fact]
        public void ADocumentIsABetaVersionOnlyWhenItsMetadataSaysT()
        {
            // A new storage unit has no BETA metadata, so it does not count as a beta version.
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Assert.False(TBetaVersionHandler.IsBetaVersion(Unit));

            // AddModel returns the model it added, so the cast keeps a handle that the next step
            // changes in place; the value "F" still reads as not beta.
            TStrMd Beta = (TStrMd)Unit.GetMetadataModel().AddModel(new TStrMd("BETA", "F"), false);
            Assert.False(TBetaVersionHandler.IsBetaVersion(Unit));
            Beta.Value = "T";
            Assert.True(TBetaVersionHandler.IsBetaVersion(Unit));
        }

        [Fact]
        public void ABetaVersionIsShownByItsMappedNameOrAsARevision()
        {
            // A dotted version keeps its text with " BETA" appended, while a bare number such as 7
            // becomes "Revision 7 BETA".
            Assert.Equal("2022.1 BETA", TBetaVersionHandler.GetAppVersionMapping("2022.1"));
            Assert.Equal("Revision 7 BETA", TBetaVersionHandler.GetAppVersionMapping("7"));
        }
    }
}

namespace AuditApp.Tests
{
    using DocumentGeneratorModelManagerUnit;
    using OpenDgdTemplatesService;
    using OpenDgdTemplatesUnit;

    public class OpenDgdTemplatesTests
    {
        [Fact]
        public void TheTemplatesOfTheManagersItInitialisesAreListedAndClosedWithNotice()
        {
            // One template list is shared by both units, so templates from managers of different
            // documents end up in a single list.
            TOpenDgdTemplates Open = new TOpenDgdTemplates();
            PelviZo.TMEPStorageUnit First = new PelviZo.TMEPStorageUnit();
            PelviZo.TMEPStorageUnit Second = new PelviZo.TMEPStorageUnit();
            First.ModelManagerInitializator = Open;
            Second.ModelManagerInitializator = Open;
            TDocumentGeneratorModelManager A = (TDocumentGeneratorModelManager)First.InsertModelManager(typeof(TDocumentGeneratorModelManager));
            TDocumentGeneratorModelManager B = (TDocumentGeneratorModelManager)Second.InsertModelManager(typeof(TDocumentGeneratorModelManager));
            // Three templates are inserted, one through A and two through B; they are listed in
            // insertion order, so index 1 holds identifier 2 and index 2 holds identifier 3.
            A.InsertModel(1);
            B.InsertModel(2);
            B.InsertModel(3);

            Assert.Equal(3, Open.DgdTemplateCount);
            Assert.Equal(2, Open.get_DgdTemplate(1).Identifier);
            Assert.Equal(3, Open.get_DgdTemplate(2).Identifier);

            System.Collections.Generic.List<object> Closed = new System.Collections.Generic.List<object>();
            // The listener keeps the sender only for notices that a template is about to be
            // closed; the service event is static, so the listener is removed in finally to keep
            // it out of other tests.
            TOpenDgdTemplatesServiceEvent Listener = (e, sender) => { if (e == TOpenDgdTemplatesEvent.odteTemplateToBeClosed) Closed.Add(sender); };
            TOpenDgdTemplatesService.OpenDgdTemplatesServiceEventHandler += Listener;
            try
            {
                Open.Close(false);
            }
            finally
            {
                TOpenDgdTemplatesService.OpenDgdTemplatesServiceEventHandler -= Listener;
            }
            // One notice per template (three), after which the list is empty and manager B has no
            // models left.
            Assert.Equal(3, Closed.Count);
            Assert.Equal(0, Open.DgdTemplateCount);
            Assert.Equal(0, B.ModelsCount);
        }
    }
}
