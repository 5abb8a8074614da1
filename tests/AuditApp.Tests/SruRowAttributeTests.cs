/*
 * Tests the SRU row attribute in three parts: its per-row list of SIA file id and code pairs, the
 * per-manager metadata that lists SIA files and the active one, and the SIA manager that picks a
 * model from a zip. XML nodes are built in a document whose root is data-row-manager, and
 * non-public members are reached by reflection through Call, SruData and SiaFiles. xUnit makes a
 * new instance for each test, so each test gets a fresh Doc. The constructor registers the feature
 * switch as on and Dispose registers it as off, so a test that turns it off affects only itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AccountRowManagerTypes;
using AccountRowManagerXml;
using Borland.Vcl;
using CustomDataRows;
using DelphiUnityUnit;
using RowAttributeUnit;
using SruRowAttributeUnit;
using PelviZo;
using SruSiaManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class SruRowAttributeTests : IDisposable
    {
        /// <summary>A concrete data row manager (the program's are the account/template managers of 043).</summary>
        class RowManager : TCustomDataRowManager { }

        /// <summary>The host's feature switch (062 registers 053's DelphiSruRowAttributeFeature).</summary>
        class Feature : ISruRowAttributeFeature
        {
            readonly bool FEnabled;
            public Feature(bool aEnabled) { FEnabled = aEnabled; }
            public bool FeatureEnabled() { return FEnabled; }
        }

        /// <summary>
        /// Registers a new switch under the feature interface; the tests rely on the latest
        /// registration being the one the units see.
        /// </summary>
        static void SetFeature(bool aEnabled)
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(ISruRowAttributeFeature), new Feature(aEnabled));
        }

        public SruRowAttributeTests() { SetFeature(true); }

        public void Dispose() { SetFeature(false); }

        /// <summary>
        /// A field initializer, so each test instance starts with its own active document that
        /// holds only the root element.
        /// </summary>
        readonly TXMLDocument Doc = NewDocument();

        static TXMLDocument NewDocument()
        {
            TXMLDocument Result = new TXMLDocument((System.ComponentModel.Component)null);
            // The document is activated before the root is added, so AddChild has a tree to work
            // on.
            Result.SetActive(true);
            Result.AddChild("data-row-manager");
            return Result;
        }

        /// <summary>An attribute-metadata node of the row manager's document, as its data binding makes it.</summary>
        IXMLAttributeMetaData NewMetaDataNode()
        {
            TXMLNode Root = (TXMLNode)Doc.GetDocumentElement();
            // Registering the child type makes AddChild create a TXMLAttributeMetaData node, which
            // is what allows the cast to IXMLAttributeMetaData below; the registration is repeated
            // on each call.
            Root.RegisterChildNode("attribute-metadata", typeof(TXMLAttributeMetaData).TypeHandle, "");
            return (IXMLAttributeMetaData)Root.AddChild("attribute-metadata");
        }

        /// <summary>
        /// Sia holds comma-separated id=path pairs and ActiveSia holds a file name; a null LastId
        /// leaves that child unset.
        /// </summary>
        IXMLAttributeMetaData MetaDataNode(string Sia, string LastId, string ActiveSia)
        {
            IXMLAttributeMetaData Node = NewMetaDataNode();
            Node.GetChildNodes().GetNode("SIA").SetNodeValue(Sia);
            if (LastId != null)
                Node.GetChildNodes().GetNode("LastId").SetNodeValue(LastId);
            Node.GetChildNodes().GetNode("ActiveSIA").SetNodeValue(ActiveSia);
            return Node;
        }

        // The units' internal members (Delphi's unit-wide visibility), which the row attribute's own code calls.
        static object Call(object Target, string Method, params object[] Args)
        {
            try
            {
                // The lookup is by name only, so an overloaded method name would make GetMethod
                // throw AmbiguousMatchException.
                return Target.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Target, Args);
            }
            catch (TargetInvocationException E)
            {
                // Rethrows the invoked method's own exception rather than the reflection wrapper,
                // so Assert.ThrowsAny sees the real failure.
                throw E.InnerException;
            }
        }

        static TSruDataList SruData(TSruRowAttribute Attribute)
        {
            // Reads the attribute's non-public list so tests can set and read its codes directly.
            return (TSruDataList)typeof(TSruRowAttribute).GetField("FSruData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Attribute);
        }

        static TStringList SiaFiles(TSruRowAttributeMetaData MetaData)
        {
            return (TStringList)typeof(TSruRowAttributeMetaData).GetField("FSIAFiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MetaData);
        }

        static string Child(IXMLNode Node, string Name)
        {
            return Node.GetChildNodes().FindNode(Name).GetText();
        }

        /// <summary>
        /// IdsAndCodes is a flat list of id and code pairs: AddRow(M, 1, 100, 2, 200) sets file 1
        /// to code 100 and file 2 to code 200. An odd count throws IndexOutOfRangeException on the
        /// last id.
        /// </summary>
        static TSruRowAttribute AddRow(TCustomDataRowManager Manager, params int[] IdsAndCodes)
        {
            // The row is built with its manager, and the tests rely on that alone to place it
            // among the manager's rows.
            TCustomDataRow Row = new TCustomDataRow(Manager);
            TSruRowAttribute Attribute = new TSruRowAttribute(default(TRowAttributeKind));
            for (int I = 0; I < IdsAndCodes.Length; I += 2)
                SruData(Attribute).SetSru(IdsAndCodes[I], IdsAndCodes[I + 1]);
            Row.RowAttributes.Add(Attribute);
            return Attribute;
        }

        // --- TSruDataList / TSruData ---

        [Fact]
        public void DataListIsWrittenAsSortedIdCodePairsAndReadBack()
        {
            TSruDataList List = new TSruDataList();
            List.SetSru(7, 450);
            List.SetSru(3, 120);
            IXMLNode Node = Doc.GetDocumentElement().AddChild("sru");

            Call(List, "Write", Node);
            TSruDataList Read = new TSruDataList();
            Call(Read, "Read", Node);

            // Write sorts the text by id, so 3 comes before 7 even though 7 was set first.
            Assert.Equal("3=120,7=450", Node.GetText());
            Assert.True(Read.Equal(List));
            Assert.Equal(2, Read.Count);
            Assert.Equal(3, Read[0].SIAFileNameId);
            Assert.Equal(450, Read.GetSru(7));
            // The compare string frames each id,code pair with dollar signs.
            Assert.Equal("$3,120$7,450$", Read.GetEqualString());
        }

        [Fact]
        public void UncodedEntriesAreNeitherWrittenNorCompared()
        {
            TSruDataList List = new TSruDataList();
            // A code of -1 means uncoded: setting it on an id the list lacks adds no entry.
            List.SetSru(5, -1);
            Assert.Equal(0, List.Count);
            List.SetSru(4, 10);
            // Resetting a coded id to -1 makes it read the same as an id that was never set.
            List.SetSru(4, -1);
            Assert.Equal(-1, List.GetSru(4));
            Assert.Equal(-1, List.GetSru(8));
            Assert.Equal("$", List.GetEqualString());

            // The node already holds text, which shows what Write does when the list has no coded
            // entries.
            IXMLNode Node = Doc.GetDocumentElement().AddChild("sru");
            Node.SetNodeValue("1=2");
            Call(List, "Write", Node);
            // With nothing coded, Write leaves the node's existing text as it was and does not
            // clear it.
            Assert.Equal("1=2", Node.GetText());

            List.SetSru(9, 90);
            Call(List, "Write", Node);
            // Once a coded entry exists, Write replaces the whole text, and the old 1=2 is gone.
            Assert.Equal("9=90", Node.GetText());
            Assert.Equal("$9,90$", List.GetEqualString());
        }

        [Fact]
        public void ReadingABadPairFailsAfterTheListWasCleared()
        {
            TSruDataList List = new TSruDataList();
            List.SetSru(1, 100);
            IXMLNode Node = Doc.GetDocumentElement().AddChild("sru");
            // The second pair has a code that is not a number.
            Node.SetNodeValue("2=200,3=x");

            // Read clears the list and then adds pairs as it parses them, so after the failure the
            // old id 1 is gone and 2=200 stays.
            Assert.ThrowsAny<Exception>(() => Call(List, "Read", Node));
            Assert.Equal(-1, List.GetSru(1));
            Assert.Equal(200, List.GetSru(2));
        }

        [Fact]
        public void ListsCompareByIdAndCodeAndCopiesStandApart()
        {
            TSruDataList A = new TSruDataList();
            A.SetSru(2, 20);
            A.SetSru(1, 10);
            TSruDataList B = new TSruDataList();
            // Assign copies the entries, so the changes to B below leave A's codes unchanged.
            B.Assign(A);
            Assert.True(B.Equal(A));

            B.SetSru(2, 21);
            Assert.False(B.Equal(A));
            Assert.Equal(20, A.GetSru(2));

            B.SetSru(2, 20);
            B.SetSru(3, 30);
            // An extra coded id in B breaks equality even though every shared code matches.
            Assert.False(B.Equal(A));
        }

        [Fact]
        public void ValidatingAgainstTheMetaDataDropsUnlistedFilesAndAddsUncodedEntriesForListedOnes()
        {
            TSruRowAttributeMetaData MetaData = new TSruRowAttributeMetaData();
            MetaData.ReadMetaData(MetaDataNode("1=a.sia,2=b.sia", "2", ""), null);
            TSruDataList List = new TSruDataList();
            List.SetSru(9, 900);
            List.SetSru(2, 200);

            // Id 9 is not listed in the metadata, so its entry is dropped; listed id 1 is absent,
            // so an uncoded entry is added; id 2 keeps 200. The list stays sorted, with id 1
            // first.
            Call(List, "ValidateSIAFileNames", MetaData);

            Assert.Equal(2, List.Count);
            Assert.Equal(1, List[0].SIAFileNameId);
            Assert.Equal(-1, List[0].Sru);
            Assert.Equal(200, List.GetSru(2));
            Assert.Equal(-1, List.GetSru(9));

            // On the list, DeleteSIAFile takes a file id (2). The metadata's DeleteSIAFile is
            // called below with index 0.
            Call(List, "DeleteSIAFile", 2);
            Assert.Equal(1, List.Count);
            Assert.Equal(1, List[0].SIAFileNameId);
        }

        // --- TSruRowAttributeMetaData ---

        [Fact]
        public void MetaDataWritesAndReadsItsSiaLastIdAndActiveSiaNodes()
        {
            RowManager Manager = new RowManager();
            // The first GetInstance makes and registers metadata for the manager; a later call
            // with auto-create off returns that same object.
            TSruRowAttributeMetaData MetaData = TSruRowAttributeMetaData.GetInstance(Manager);
            Assert.Same(MetaData, TSruRowAttributeMetaData.GetInstance(Manager, false));

            // The paths keep their case and folders, while the active file is named in lower case
            // without a folder.
            MetaData.ReadMetaData(MetaDataNode(@"1=C:\Models\AB 2020.sia,2=D:\x\Other.sia", "2", "ab 2020.sia"), Manager);
            IXMLAttributeMetaData Out = NewMetaDataNode();
            MetaData.WriteData(Out);

            Assert.Equal("1=C:\\Models\\AB 2020.sia,2=D:\\x\\Other.sia", Child(Out, "SIA"));
            Assert.Equal("2", Child(Out, "LastId"));
            Assert.Equal("ab 2020.sia", Child(Out, "ActiveSIA"));
            Assert.Equal("ab 2020.sia", MetaData.ActiveSIAFile);
            // The active id comes from matching the name against each listed path's file name,
            // ignoring folder and case; here that gives file 1.
            Assert.Equal(1, MetaData.ActiveSIAFileId);

            // A second object that reads the written node gives the same SIA text and active id,
            // so the write and read round-trip.
            TSruRowAttributeMetaData Again = new TSruRowAttributeMetaData();
            Again.ReadMetaData(Out, Manager);
            IXMLAttributeMetaData Out2 = NewMetaDataNode();
            Again.WriteData(Out2);
            Assert.Equal(Child(Out, "SIA"), Child(Out2, "SIA"));
            Assert.Equal(1, Again.ActiveSIAFileId);
        }

        [Fact]
        public void ActiveFileIsFoundByNameInAnyFolderAndAMissingOneClearsIt()
        {
            TSruRowAttributeMetaData MetaData = new TSruRowAttributeMetaData();
            // LastId is not a number, and ActiveSIA is in upper case.
            MetaData.ReadMetaData(MetaDataNode(@"4=C:\a\One.sia,6=C:\b\Two.sia", "x", "TWO.SIA"), null);
            // The name is lower-cased, and it matches Two.sia in a different folder, which gives
            // id 6.
            Assert.Equal("two.sia", MetaData.ActiveSIAFile);
            Assert.Equal(6, MetaData.ActiveSIAFileId);

            IXMLAttributeMetaData Out = NewMetaDataNode();
            MetaData.WriteData(Out);
            // The unparsable LastId is written back as 0.
            Assert.Equal("0", Child(Out, "LastId"));

            // Reading again with Two.sia no longer listed clears the active file to empty and its
            // id to -1.
            MetaData.ReadMetaData(MetaDataNode(@"4=C:\a\One.sia", "4", "Two.sia"), null);
            Assert.Equal("", MetaData.ActiveSIAFile);
            Assert.Equal(-1, MetaData.ActiveSIAFileId);
        }

        [Fact]
        public void WithTheFeatureOffNoActiveFileIsReportedThoughOneIsStored()
        {
            // Overrides the constructor's setting for this test only; the next test's constructor
            // turns the switch back on.
            SetFeature(false);
            TSruRowAttributeMetaData MetaData = new TSruRowAttributeMetaData();
            MetaData.ReadMetaData(MetaDataNode("3=c.sia", "3", "c.sia"), null);

            // With the switch off, the properties report no active file, yet WriteData still
            // writes the stored name.
            Assert.Equal("", MetaData.ActiveSIAFile);
            Assert.Equal(-1, MetaData.ActiveSIAFileId);
            IXMLAttributeMetaData Out = NewMetaDataNode();
            MetaData.WriteData(Out);
            Assert.Equal("c.sia", Child(Out, "ActiveSIA"));
        }

        [Fact]
        public void WithoutAutoCreateAManagerWithoutSruMetaDataGivesNone()
        {
            RowManager Manager = new RowManager();
            // A fresh manager has no SRU metadata, and GetInstance with auto-create off does not
            // make one.
            Assert.Null(TSruRowAttributeMetaData.GetInstance(Manager, false));
            Assert.Null(Manager.RowAttributesMetaData.get_MetaData(TSruRowAttribute.Id));
        }

        [Fact]
        public void DeletingASiaFileDropsItsCodeFromEveryRowOfTheManager()
        {
            RowManager Manager = new RowManager();
            TSruRowAttributeMetaData MetaData = TSruRowAttributeMetaData.GetInstance(Manager);
            MetaData.ReadMetaData(MetaDataNode("1=a.sia,2=b.sia", "2", ""), Manager);
            // The first row codes files 1 and 2, the middle row has no SRU attribute, and the
            // third codes only file 2.
            TSruRowAttribute First = AddRow(Manager, 1, 100, 2, 200);
            new TCustomDataRow(Manager);
            TSruRowAttribute Third = AddRow(Manager, 2, 201);

            // Index 0 removes file 1 from the metadata and file 1's code from each SRU row, and
            // the bare middle row does not stop the walk.
            Call(MetaData, "DeleteSIAFile", 0);

            Assert.Equal(1, SiaFiles(MetaData).Count);
            Assert.Equal("2", SiaFiles(MetaData).get_Names(0));
            Assert.Equal(-1, SruData(First).GetSru(1));
            Assert.Equal(200, SruData(First).GetSru(2));
            Assert.Equal(-1, SruData(Third).GetSru(1));
            Assert.Equal(201, SruData(Third).GetSru(2));
        }

        [Fact]
        public void IteratingAttributesVisitsRowsInOrderUntilTheCallbackStops()
        {
            RowManager Manager = new RowManager();
            AddRow(Manager, 1, 10);
            new TCustomDataRow(Manager);
            AddRow(Manager, 1, 30);
            AddRow(Manager, 1, 40);
            List<int> Seen = new List<int>();
            object Owner = new object(), Data = new object();

            // IterateAttributes takes data before owner, while the callback receives owner first.
            // The bare row is skipped, so the callback sees 10 and then 30.
            Manager.IterateAttributes(TSruRowAttribute.Id, delegate (object aOwner, IRowAttribute Attribute, object aData)
            {
                Assert.Same(Owner, aOwner);
                Assert.Same(Data, aData);
                Seen.Add(SruData((TSruRowAttribute)Attribute.GetInstance()).GetSru(1));
                // Returning false after the second visit ends the walk before the row coded 40.
                return Seen.Count < 2;
            }, Data, Owner);

            Assert.Equal(new[] { 10, 30 }, Seen);
        }
    

        // --- TSruSiaManager ---

        static string Model(string Version, string LastDate, string CompanyType)
        {
            // A minimal model whose metadata holds a version, a last date and a company type,
            // followed by one data row.
            return "<structured-info><metadata><version>" + Version + "</version><last-date>" + LastDate + "</last-date><company-type>" +
                CompanyType + "</company-type></metadata><row><c>100</c></row></structured-info>";
        }

        [Fact]
        public void SiaManagerPicksTheLatestModelOfTheCompanyTypeDatedBeforeTheYearEnd()
        {
            // A unique folder for each run keeps runs apart; the finally block removes it.
            string Dir = Path.Combine(Path.GetTempPath(), "sru-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            try
            {
                string Sia = Path.Combine(Dir, "models.zip");
                using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
                {
                    Zip.AddEntry("ab-2020.sia", Model("2", "2020-12-31", "AB"));
                    Zip.AddEntry("ab-2019.sia", Model("1", "2019-12-31", "AB"));
                    Zip.AddEntry("hb.sia", Model("1", "2018-12-31", "HB"));
                    // A model with no last-date; the KB query below finds nothing even for a
                    // far-off date.
                    Zip.AddEntry("nodate.sia", "<structured-info><metadata><version>1</version><company-type>KB</company-type></metadata></structured-info>");
                    Zip.Save(Sia);
                }
                TMEPStorageUnit Unit = new TMEPStorageUnit();
                // Before Init the unit has no manager, so GetInstance throws.
                Assert.ThrowsAny<Exception>(() => TSruSiaManager.GetInstance(Unit));

                TSruSiaManager.Init(Sia, Unit);
                // Repeating Init with the same path is accepted, but a different path for the same
                // unit throws.
                TSruSiaManager.Init(Sia, Unit);
                Assert.ThrowsAny<Exception>(() => TSruSiaManager.Init(Path.Combine(Dir, "other.zip"), Unit));
                TSruSiaManager Manager = TSruSiaManager.GetInstance(Unit);

                // Asked while the models load: the answer waits for the load.
                Assert.Equal("ab-2020.sia", Manager.GetFilename("AB", new DateTime(2021, 6, 30)));
                // The pick is the model of that company type with the latest last-date before the
                // given date. For mid-2020, the 2020-12-31 model is too late, so the 2019 model is
                // chosen.
                Assert.Equal("ab-2019.sia", Manager.GetFilename("AB", new DateTime(2020, 6, 30)));
                // A date equal to the earliest last-date finds nothing, so the comparison is
                // strict.
                Assert.Equal("", Manager.GetFilename("AB", new DateTime(2019, 12, 31)));
                Assert.Equal("hb.sia", Manager.GetFilename("HB", new DateTime(2019, 1, 1)));
                Assert.Equal("", Manager.GetFilename("KB", new DateTime(2030, 1, 1)));

                TSruRowAttributeMetaData MetaData = new TSruRowAttributeMetaData();
                // The metadata lists the models with folders and in a different case;
                // SetActiveSIAFile matches the manager's pick to these entries by file name.
                MetaData.ReadMetaData(MetaDataNode(@"1=C:\m\AB-2020.sia,2=C:\m\hb.sia", "2", ""), null);
                MetaData.SetActiveSIAFile("HB", new DateTime(2019, 12, 31), Unit);
                Assert.Equal(2, MetaData.ActiveSIAFileId);
                MetaData.SetActiveSIAFile("AB", new DateTime(2021, 12, 31), Unit);
                Assert.Equal(1, MetaData.ActiveSIAFileId);
                // The active name is stored in the lower case the manager returns.
                Assert.Equal("ab-2020.sia", MetaData.ActiveSIAFile);

                // Freed after the load, the manager leaves the storage unit uninitialised.
                Manager.Dispose();
                // After Dispose the unit has no manager again, so GetInstance throws.
                Assert.ThrowsAny<Exception>(() => TSruSiaManager.GetInstance(Unit));
            }
            finally
            {
                // A recursive delete removes the zip along with the folder.
                Directory.Delete(Dir, true);
            }
        }
    }
}
