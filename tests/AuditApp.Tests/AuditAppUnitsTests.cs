using AuditStorageUnit;
using BetaVersionHandlerUnit;
using MvAuditStepUnit;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The 009 units that wait on the application object and the storage unit (issue48).</summary>
    public class AuditAppUnitsTests
    {
        [Fact]
        public void OpeningAnAuditStepLeavesTheStartPageAndHidesTheStepData()
        {
            MvMainFormUnit.TMvMainForm OldForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
            AuditAppUnit.TAuditApp OldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            try
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm = new MvMainFormUnit.TMvMainForm();
                AuditAppUnit.Units.AuditAppUnit.AuditApp = new AuditAppUnit.AuditApp();
                AuditAppUnit.Units.AuditAppUnit.AuditApp.ShowStartPage = true;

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
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Assert.False(TBetaVersionHandler.IsBetaVersion(Unit));

            TStrMd Beta = (TStrMd)Unit.GetMetadataModel().AddModel(new TStrMd("BETA", "F"), false);
            Assert.False(TBetaVersionHandler.IsBetaVersion(Unit));
            Beta.Value = "T";
            Assert.True(TBetaVersionHandler.IsBetaVersion(Unit));
        }

        [Fact]
        public void ABetaVersionIsShownByItsMappedNameOrAsARevision()
        {
            Assert.Equal("2022.1 BETA", TBetaVersionHandler.GetAppVersionMapping("2022.1"));
            Assert.Equal("Revision 7 BETA", TBetaVersionHandler.GetAppVersionMapping("7"));
        }
    }
}
