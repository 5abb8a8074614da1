/*
 * Runs the company-register filing steps against a local BvServiceStub. Each test writes the
 * service address and client credentials into the settings, sets up the communication, and then
 * calls the basic-information, precondition and upload methods the filing dialogs use. The static
 * constructor moves the settings file to a temp folder only when XDG_CONFIG_HOME is unset. The
 * instance constructor installs the application's BvCommunication and a main form before any
 * request. The first test follows a filing through to its receipt; the second uses a wrong secret
 * and checks the error the preparing dialog lists.
 */
using System;
using System.IO;
using System.Linq;
using AuditStorageUnit;
using BvBasicInformationUnit;
using BvExportXbrlUnit;
using BVCommunicationUnit;
using BvService;
using CYVEVIASettingsUnit;
using JsonUnit;
using Newtonsoft.Json.Linq;
using WeltaTix.Dialogs.XbrlDialogs;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// Filing the audit report with the company register (the BV stand-in) as the filing dialogs do it: the requests go
    /// through the start's BvCommunication (httph), at the address the settings give.
    /// </summary>
    public class XbrlFilingTests : IDisposable
    {
        /// <summary>
        /// Runs once for the class, so all its tests share one settings folder. A value already set
        /// in the environment is kept.
        /// </summary>
        static XbrlFilingTests()
        {
            // The settings file goes to the user's configuration folder; keep it in a folder of the tests.
            if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") == null)
            {
                string Dir = Path.Combine(Path.GetTempPath(), "weltatix-tests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Dir);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            }
        }

        /// <summary>
        /// A new service for each test, disposed in Dispose. It expects these credentials; the
        /// second test's different secret is refused.
        /// </summary>
        readonly BvServiceStub Service = new BvServiceStub("test-client", "test-secret");

        public XbrlFilingTests()
        {
            // Installed before Configure, whose assertion expects TBvExportXbrl to reach this
            // communication.
            TBVCommunication.BvCommunication = new WeltaTix.Classes.BvCommunication();
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = new MvMainFormUnit.TMvMainForm();
            TMEPSettings.GetInstance().WriteInteger(TMEPAppSettings.cSection, "Dev_Version", 0, false);
        }

        public void Dispose()
        {
            Service.Dispose();
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
        }

        /// <summary>The register's address and credentials in the settings, read when the communication is set up.</summary>
        void Configure(string Secret)
        {
            TMEPSettings S = TMEPSettings.GetInstance();
            string Section = BVCommunicationUnit.Units.BVCommunicationUnit.cSettingsSection;
            S.WriteString(Section, "ServiceUrl_Production", Service.BaseUrl, false);
            S.WriteString(Section, "AuthServiceUrl_Production", Service.BaseUrl, false);
            S.WriteString(Section, "Client_Production", "test-client", false);
            S.WriteString(Section, "Secret_Production", Secret, false);
            Assert.NotNull(TBvExportXbrl.GetBVCommunication());
            // Init on a new TBVCommunication reads the address and credentials just written, so
            // every request in the test goes to the service.
            new TBVCommunication().Init();
        }

        /// <summary>
        /// The registered company has two representatives, one holding the REVH auditor function,
        /// and one financial period ending 2023-12-31. Only the non-auditor becomes a signer.
        /// </summary>
        [Fact]
        public void TheSignerIsVerifiedAndTheReportUploaded_TheRegisterAnswersWithItsReceipt()
        {
            Configure("test-secret");
            Service.RegisterCompany(JObject.Parse("{'orgnr': '5566778899', 'namn': 'Exempel AB', 'foretradare': ["
                + "{'fornamn': 'Sven', 'namn': 'Svensson', 'personnummer': '191212121212', 'funktioner': [{'kod': 'VD', 'text': 'Verkställande direktör'}]},"
                + "{'fornamn': 'Anna', 'namn': 'Revisor', 'personnummer': '194504192586', 'funktioner': [{'kod': 'REVH', 'text': 'Huvudansvarig revisor'}]}],"
                + "'rakenskapsperioder': [{'from': '2023-01-01', 'tom': '2023-12-31', 'kravPaRevisionsberattelse': '0'}]}"));
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            TBvBasicInformation Information = new TBvBasicInformation(Unit);
            string Report = Path.GetTempFileName();
            File.WriteAllText(Report, "<html>revisionsberättelse</html>");
            try
            {
                // Init takes the organisation number with its hyphen; the register, the upload and
                // the receipt use the ten digits without it.
                Information.Init(new TBvExportXbrl(Unit), "556677-8899");
                // the dialog's signers: the company's representatives with a personal number, auditors left out
                Borland.Vcl.TObjectList Signers = Information.GetSignerList();
                Information.GetFinancialPeriodData(out Borland.Delphi.TDateTime Start, out Borland.Delphi.TDateTime End, out bool AuditRequired);

                // verifying the submitter opens a session with the register's agreement; the upload in it gives the receipt
                IJsonObject Agreement = TBvExportXbrl.GetBVCommunication().PrepareUpload("19121212-1212", "556677-8899", "session-1");
                // The report file is uploaded in session-1, the session PrepareUpload opened.
                IJsonObject Receipt = TBvExportXbrl.GetBVCommunication().Upload("5566778899", "191212121212", "191212121212", "sven@exempel.se", Report, "session-1", true, "a@exempel.se");

                Assert.Equal(new[] { "Sven Svensson" }, Signers.Cast<TXbrlSigner>().Select(S => S.Fornamn_Namn).ToArray());
                Assert.Equal(new DateTime(2023, 12, 31), (DateTime)End);
                Assert.True(AuditRequired);
                Assert.Contains("5566778899", Agreement.GetValue("avtalstext"));
                Assert.Equal("5566778899", Receipt.GetValue("orgnr"));
                Assert.Equal("191212121212", Receipt.GetValue("undertecknare"));
                // The receipt describes the uploaded file: its length in bytes, given as a string,
                // and a SHA-256 checksum written as 64 characters.
                Assert.Equal(new FileInfo(Report).Length.ToString(), Receipt.GetObject("handlingsinfo").GetValue("dokumentlangd"));
                Assert.Equal(64, Receipt.GetObject("handlingsinfo").GetValue("sha256checksumma").Length);
            }
            finally
            {
                // The temp report is removed even when an assertion fails.
                File.Delete(Report);
            }
        }

        /// <summary>
        /// The wrong secret gets the token refused. Init then returns null and leaves the
        /// information uninitialised, PreCondition reports no connection, and the dialog lists
        /// exactly one error header.
        /// </summary>
        [Fact]
        public void ARefusedToken_IsListedAsNoContactWithTheRegister()
        {
            Configure("wrong-secret");
            Service.RegisterCompany("5566778899", "Exempel AB");
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            TBvBasicInformation Information = new TBvBasicInformation(Unit);
            TBvExportXbrl Export = new TBvExportXbrl(Unit);

            // as the preparing errors dialog asks before the filing dialog opens
            IJsonObject Answer = Information.Init(Export, "556677-8899");
            TXbrlErrors Errors = TBvExportXbrl.PreCondition(null, Unit, Information.Initialized(), Answer);
            XbrlPreparingErrorsViewModel Dialog = new XbrlPreparingErrorsViewModel(Unit, Errors, Information, Export);

            Assert.Null(Answer);
            Assert.False(Information.Initialized());
            Assert.Equal(TXbrlErrors.xeNoConnectionWithBV, Errors);
            Assert.Equal(new[] { "Kan inte etablera kontakt med Bolagsverket" }, Dialog.XbrlPreparingErrors.Select(E => E.ErrorHeader).ToArray());
        }
    }
}
