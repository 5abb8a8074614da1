/*
 * Runs TBVCommunication against an in-process BvServiceStub, sending its requests through httph.
 * The static constructor moves the settings folder before any settings are read. Each test
 * instance then installs the transport and writes connection settings for both the Production and
 * the Test kind, with Dev_Version at 0. Each test calls Init before GetBasicInformation,
 * PrepareUpload or Upload. It then checks the returned JSON, the chosen connection state or the
 * last line of the log.
 */
using System;
using System.IO;
using System.Linq;
using BvService;
using BVCommunicationUnit;
using BvXbrlLogUnit;
using CYVEVIASettingsUnit;
using dotNetHttph;
using JsonUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so every test gets its
    /// own stub service and freshly written settings.
    /// </summary>
    public class BVCommunicationUnitTests : IDisposable
    {
        // As the program does at start (062 App.OnStartup): requests go through httph.
        class HttphBvCommunication : IBvCommunication
        {
            public void Init(string bvServiceUrl, string authServiceUrl, string client, string secret, string contentType)
            {
                // All five values pass unchanged to httph, and the class keeps no state of its
                // own.
                httph.Init(bvServiceUrl, authServiceUrl, client, secret, contentType);
            }

            public int SendRequest(string verb, string resource, string requestContent, out string responseContent)
            {
                // The status code and the response text come straight from httph.
                return httph.SendRequest(verb, resource, requestContent, out responseContent);
            }
        }

        static BVCommunicationUnitTests()
        {
            // The settings file goes to the user's configuration folder; keep it in a folder of the tests.
            if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") == null)
            {
                // The "N" format gives 32 hex digits without hyphens, so each test run gets its
                // own settings folder.
                string Dir = Path.Combine(Path.GetTempPath(), "auditapp-tests-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Dir);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            }
        }

        /// <summary>
        /// The stub accepts this client and secret pair, which the constructor writes for
        /// Production. The refused-credentials test changes only the secret.
        /// </summary>
        readonly BvServiceStub Service = new BvServiceStub("test-client", "test-secret");

        public BVCommunicationUnitTests()
        {
            // The transport is held in a static member, so it is set here before a test creates
            // its TBVCommunication.
            TBVCommunication.BvCommunication = new HttphBvCommunication();
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = new MvMainFormUnit.TMvMainForm();
            // Production points at the stub, and Test points elsewhere with empty credentials. A
            // lookup therefore succeeds only when Init picks Production, which Dev_Version 0 does.
            Configure("Production", Service.BaseUrl, "test-client", "test-secret");
            Configure("Test", "http://127.0.0.1:1/", "", "");
            TMEPSettings.GetInstance().WriteInteger(TMEPAppSettings.cSection, "Dev_Version", 0, false);
        }

        public void Dispose()
        {
            Service.Dispose();
        }

        static void Configure(string Kind, string Url, string Client, string Secret)
        {
            TMEPSettings S = TMEPSettings.GetInstance();
            string Section = BVCommunicationUnit.Units.BVCommunicationUnit.cSettingsSection;
            // Keys are the setting name plus the kind, e.g. Kind "Test" writes ServiceUrl_Test.
            // Both the service URL and the auth URL get the same address, so the stub answers
            // both.
            S.WriteString(Section, "ServiceUrl_" + Kind, Url, false);
            S.WriteString(Section, "AuthServiceUrl_" + Kind, Url, false);
            S.WriteString(Section, "Client_" + Kind, Client, false);
            S.WriteString(Section, "Secret_" + Kind, Secret, false);
        }

        static string LastLogLine()
        {
            // The log file is loaded twice, once for the list and once for its Count. The result
            // is the last entry only if the log doesn't change between the loads.
            return ((TBvXbrlLogLine)TBvXbrlLog.GetInstance().LoadLogFile()[TBvXbrlLog.GetInstance().LoadLogFile().Count - 1]).Text;
        }

        [Fact]
        public void GetBasicInformation_ReadsTheCompanyFromTheServiceTheSettingsName()
        {
            // The company is registered with digits only but looked up with a hyphen. The test
            // therefore shows that the hyphenated number finds it.
            Service.RegisterCompany("5566778899", "Exempel AB");
            TBVCommunication Bv = new TBVCommunication();

            Assert.True(Bv.Init());
            IJsonObject Json = Bv.GetBasicInformation("556677-8899");

            Assert.Equal(TBvConnectionUrl.cuProduction, Bv.BVConnectionState);
            Assert.Equal("Exempel AB", Json.GetValue("Namn"));
        }

        [Fact]
        public void GetBasicInformation_UnregisteredCompany_ReturnsTheErrorAndLogsIt()
        {
            TBVCommunication Bv = new TBVCommunication();
            Bv.Init();

            IJsonObject Json = Bv.GetBasicInformation("5560001111");

            // An unknown number gives the service's error JSON instead of null, and the error text
            // is also logged.
            Assert.Equal("4005", Json.GetValue("kod"));
            Assert.Contains("Organisationsnumret 5560001111 finns inte registrerat", LastLogLine());
        }

        [Fact]
        public void GetBasicInformation_RefusedCredentials_ReturnsNilAndLogsTheError()
        {
            // This overrides the constructor's secret before Init reads the settings. The stub
            // refuses the credentials and GetBasicInformation returns null.
            Configure("Production", Service.BaseUrl, "test-client", "wrong-secret");
            TBVCommunication Bv = new TBVCommunication();
            Bv.Init();

            Assert.Null(Bv.GetBasicInformation("5566778899"));
            Assert.StartsWith("Fel vid hämtning av grunduppgifter från Bolagsverket.", LastLogLine());
        }

        [Fact]
        public void Init_DevVersion_ChoosesTheTestService()
        {
            // Production and Test swap roles here, so only a Dev_Version of 1 reaching the Test
            // kind lets the lookup at the end succeed.
            Configure("Test", Service.BaseUrl, "test-client", "test-secret");
            Configure("Production", "http://127.0.0.1:1/", "", "");
            TMEPSettings.GetInstance().WriteInteger(TMEPAppSettings.cSection, "Dev_Version", 1, false);
            Service.RegisterCompany("5566778899", "Exempel AB");
            TBVCommunication Bv = new TBVCommunication();

            Bv.Init();

            Assert.Equal(TBvConnectionUrl.cuTest, Bv.BVConnectionState);
            Assert.Equal("Exempel AB", Bv.GetBasicInformation("5566778899").GetValue("Namn"));
        }

        [Fact]
        public void PrepareUploadThenUpload_SendsTheFileForTheAgreedSession()
        {
            string File_ = Path.GetTempFileName();
            File.WriteAllText(File_, "<html>arsredovisning</html>");
            TBVCommunication Bv = new TBVCommunication();
            Bv.Init();

            // PrepareUpload is called with the hyphenated number and session "s1". The returned
            // orgnr has no hyphen, and Upload must use the same session.
            IJsonObject Agreement = Bv.PrepareUpload("19121212-1212", "556677-8899", "s1");
            IJsonObject Result = Bv.Upload("5566778899", "191212121212", "191212121212", "a@b.se", File_, "s1", true, "a@b.se");

            Assert.Equal("5566778899", Agreement.GetValue("orgnr"));
            // The length the service reports is compared, as text, with the file's byte length on
            // disk.
            Assert.Equal(new FileInfo(File_).Length.ToString(), Result.GetObject("handlingsinfo").GetValue("dokumentlangd"));
        }

        [Fact]
        public void Upload_WithoutAgreement_ShowsTheErrorAndReturnsNil()
        {
            string File_ = Path.GetTempFileName();
            TBVCommunication Bv = new TBVCommunication();
            Bv.Init();

            // Session "okand" was never prepared, so Upload returns null and writes an upload
            // error to the log.
            Assert.Null(Bv.Upload("5566778899", "191212121212", "191212121212", "a@b.se", File_, "okand", true, "a@b.se"));
            Assert.StartsWith("Fel vid uppladdning", LastLogLine());
        }
    }
}
