/*
 * These tests run the Danish and Swedish file conversions on documents built in memory, with a
 * chosen program version. The constructor puts in a fresh global TDelphiUnity and registers the
 * accounts worker mock in it. Dispose puts back the saved application object and unity instance
 * and clears the message interface. SetProgramVersion installs a new application object whose
 * private version field is set by reflection. The conversion's version gate and the history string
 * it writes both depend on that field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AccountRows;
using AuditConversionDanUnit;
using AuditConversionSveUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Vcl;
using DelphiUnityUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The conversion of files of earlier program versions (009 AuditConversion*Unit), on documents made here.</summary>
    public class AuditConversionTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the globals as they
        /// were before this test changed them; Dispose writes them back.
        /// </summary>
        readonly AuditAppUnit.TAuditApp OldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;
        readonly TDelphiUnity OldUnity = TDelphiUnity.FInstance;

        public AuditConversionTests()
        {
            // as the start registers it: a document's row managers are made over its accounts database
            TDelphiUnity.FInstance = new TDelphiUnity();
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
        }

        /// <summary>
        /// This recorder keeps only the help id of each error message, so a test can check which
        /// messages were shown; every question gets the default result.
        /// </summary>
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<int> Shown = new List<int>();
            public void ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(HelpId); }
            public CYVEVIAMessagesUnit.TAskMsgResult AskMsg(int HelpId, string Text, CYVEVIAMessagesUnit.TAskMsgBtn Buttons, string Action) { return default(CYVEVIAMessagesUnit.TAskMsgResult); }
        }

        public void Dispose()
        {
            // The Swedish test installs the recorder as the global message interface; clearing it
            // here keeps the recorder from catching other tests' messages.
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
            AuditAppUnit.Units.AuditAppUnit.AuditApp = OldApp;
            TDelphiUnity.FInstance = OldUnity;
        }

        /// <summary>The application object, with the program version Version.</summary>
        static void SetProgramVersion(string Version)
        {
            AuditAppUnit.AuditApp App = new AuditAppUnit.AuditApp();
            // FVersion is not public, so it is set by reflection; if the field were renamed,
            // GetField would return null and SetValue would throw NullReferenceException.
            typeof(AuditAppUnit.TAuditApp).GetField("FVersion", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(App, new VersionUnit.TCyveviaAppVersion(Version, Version));
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
        }

        /// <summary>
        /// A Danish document of 2021.7: its company description names the post P1 (of high materiality since 2021.8);
        /// the post P2, of high materiality, has no accounts and no balance.
        /// </summary>
        static TAuditStorageUnit DanishDocument(out TPostMd P1, out TPostMd P2)
        {
            // The tree is root/years/current. Under it, a company description names post P1 in its
            // first slot and has a blank second slot, and an audit programme list holds posts P1
            // and P2.
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Year = Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            TMd Description = Year.AddModel(new TMd("company-description"), false);
            Description.AddModel(new TStrMd("material-post-1", "P1"), false);
            Description.AddModel(new TStrMd("material-post-2", " "), false);
            TMd Posts = Year.AddModel(new TMd("audit-template"), false).AddModel(new TMd("audit-programme-list"), false);
            P1 = (TPostMd)Posts.AddModel(new TPostMd("P1"), false);
            P2 = (TPostMd)Posts.AddModel(new TPostMd("P2"), false);
            P2.Materiality = TMateriality.mtHigh;
            // The history starts empty, so a test can compare the whole history string after
            // conversion.
            Unit.SetMetadataValue(TReMetaData.mdConversionHistory, "");
            return Unit;
        }

        [Fact]
        public void ADanishFileOf2021_7GetsTheMaterialityOfTheCompanyDescriptionsPostsAndItsHistory()
        {
            SetProgramVersion("2021.8.0.12");
            TPostMd P1, P2;
            TAuditStorageUnit Unit = DanishDocument(out P1, out P2);
            TAuditConversionDan Conversion = new TAuditConversionDan();

            // The file is from 2021.7 and the program is 2021.8, so the conversion runs; DoneCnv
            // ends it and releases the storage unit.
            Conversion.InitCnv(new Core.BuildVersion(2021, 7, 3, 1), Unit);
            Conversion.DoneCnv();

            Assert.Equal(TMateriality.mtHigh, P1.Materiality);
            Assert.Equal(TSubstantiveTesting.stObligatory, P1.SubstantiveTesting);
            // high materiality on a post without a balance that the description does not name is taken away
            Assert.Equal(TMateriality.mtBlank, P2.Materiality);
            // The history keeps only major and minor on both sides, with -1 for the rest, and adds
            // the full program version as "visual"; the entry is preceded by a line break.
            Assert.Equal("\r\n2021.7.-1.-1=>2021.8.-1.-1(visual 2021.8.0.12)", Unit.GetMetadataValue(TReMetaData.mdConversionHistory));
            // the conversion is done: the object takes another file
            Assert.Null(Conversion.AppStorageUnit);
        }

        [Fact]
        public void AFileOfALaterVersionThanTheProgramsIsNotConverted()
        {
            SetProgramVersion("2021.8.0.12");
            TPostMd P1, P2;
            TAuditStorageUnit Unit = DanishDocument(out P1, out P2);
            TAuditConversionDan Conversion = new TAuditConversionDan();

            // A file version of 2022.1 is later than the program's 2021.8, so neither the posts
            // nor the history change.
            Conversion.InitCnv(new Core.BuildVersion(2022, 1, 0, 0), Unit);
            Conversion.DoneCnv();

            Assert.Equal(TMateriality.mtBlank, P1.Materiality);
            Assert.Equal(TMateriality.mtHigh, P2.Materiality);
            Assert.Equal("", Unit.GetMetadataValue(TReMetaData.mdConversionHistory));
        }

        [Fact]
        public void ASwedishFileOf2021_1ReadByTheProgramOf2024_1GetsTheBalanceSheetRowsOf2021_2()
        {
            const string NewRow = "{092823C5-2D81-471C-AC7D-BABCCCD49234}";
            const string Changed = "{77E19712-0912-45A7-ACA6-9521824C6C68}";
            SetProgramVersion("2024.1.0.0");
            // The Swedish conversion is registered as the implementation of TAuditConversion, so
            // the conversion that ConvertReadFile looks up is the Swedish one.
            TDelphiUnity.GetInstance().RegisterType(typeof(AuditConversionUnit.TAuditConversion), typeof(TAuditConversionSve));
            using (BalanceSheetDocument D = new BalanceSheetDocument(2021, "2081"))
            {
                D.AddRow(Changed, "Fritt eget kapital");
                // The document has only the row Changed, captioned "Fritt eget kapital", while the
                // template puts NewRow before Changed and gives Changed a new caption; after
                // conversion the rows follow the template's order and caption.
                D.WriteTemplate(NewRow, "Insatsemission", "", Changed, "Balanserat resultat", "");
                D.Storage.SetMetadataValue(TReMetaData.mdConversionHistory, "");
                D.Storage.AccountRowModelManager.AddModel(D.BalanceSheet);
                // Adding the row manager to the account row models is what makes it the storage's
                // balance sheet manager; the later assertions read rows through it.
                Assert.Same(D.BalanceSheet, D.Storage.BalanceSheetDataRowManager);

                // the document's models as a file of 2021.1 holds them, read back
                TMemoryStream Models = new TMemoryStream();
                // The models are saved under the version string of a 2021.1 file; the stream must
                // be rewound before loading, or the load would start at its end.
                D.Storage.ModelManager.SaveToStream("2021.1.5.0", Models);
                Models.Position = 0;
                D.Storage.ModelManager.LoadFromStream(D.Storage.AppVersion, Models);
                Assert.Equal("2021.1.5.0", D.Storage.FileAppVersion);
                // The changed flag is reset after loading, so the final assertion shows that the
                // conversion itself marked the document changed.
                D.Storage.AnythingChanged = false;
                MessageRecorder Messages = new MessageRecorder();
                CYVEVIAMessagesUnit.TMEPMessages.SetInterface(Messages);

                D.Storage.ConvertReadFile();

                // the program has no conversion list (ConversionList.xml): the user is told, the country's conversion runs
                Assert.Equal(new[] { 2001 }, Messages.Shown.ToArray());
                Assert.Equal(new[] { NewRow, Changed }, D.RowIds());
                Assert.Equal("Balanserat resultat", D.BalanceSheet.FindRow(Changed).Caption);
                // EndsWith is used because the history may have text before the newest entry.
                Assert.EndsWith("2021.1.-1.-1=>2024.1.-1.-1(visual 2024.1.0.0)", D.Storage.GetMetadataValue(TReMetaData.mdConversionHistory));
                Assert.True(D.Storage.AnythingChanged);
            }
        }
    }
}
