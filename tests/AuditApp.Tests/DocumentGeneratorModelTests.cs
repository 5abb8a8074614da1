/*
 * Tests for template models held by a model manager: lookup by identifier, copying one model onto
 * another, restoring node versions from a merge result, numeric dividers, and the XML written for
 * the report compiler settings. Each test builds its models in memory through
 * TDocumentGeneratorModelManager and reaches a model's node tree through Root.
 */
using System.Xml;
using DgdMergeFileDataUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using JavaInterfaceTypesUnit;
using TreeNodeDataUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class DocumentGeneratorModelTests
    {
        /// <summary>
        /// A model's node tree starts at its stream's root node, cast to TTreeNodeData.
        /// </summary>
        static TTreeNodeData Root(TDocumentGeneratorModel aModel)
        {
            return (TTreeNodeData)aModel.DGDStream.RootTreeNodeData;
        }

        [Fact]
        public void TemplatesAreInsertedFoundAndDeletedByIdentifier()
        {
            TDocumentGeneratorModelManager manager = new TDocumentGeneratorModelManager();
            manager.InsertModel(1000).Title = "a";
            manager.InsertModel(5).Title = "b";
            Assert.Equal(2, manager.ModelsCount);
            Assert.Equal("b", manager.FindModel(5).Title);
            // Index 0 holds the model inserted first (identifier 1000), not the one with the
            // lowest identifier (5).
            Assert.Same(manager.FindModel(1000), manager[0]);
            manager.DeleteModel(1000);
            // Deleting an identifier that is not present leaves the count at one and throws
            // nothing.
            manager.DeleteModel(42);
            Assert.Null(manager.FindModel(1000));
            Assert.Equal(1, manager.ModelsCount);
            manager.DeleteAllModels();
            Assert.Equal(0, manager.ModelsCount);
        }

        [Fact]
        public void AssignCopiesTitleAndNodeTreeButNotIdentifierOrCompileFlag()
        {
            TDocumentGeneratorModelManager manager = new TDocumentGeneratorModelManager();
            TDocumentGeneratorModel source = manager.InsertModel(1);
            source.Title = "Annual report";
            source.DoNotCompile = true;
            Root(source).AddChild(new TTreeNodeData("{48A32182-16A8-47DD-BD34-56FB945629A4}")).SetVersion("3");
            TDocumentGeneratorModel target = manager.InsertModel(1001);

            // Target keeps its own identifier 1001, and its DoNotCompile stays false although
            // source has true.
            target.Assign(source);

            Assert.Equal("Annual report", target.Title);
            Assert.Equal(1001, target.Identifier);
            Assert.False(target.DoNotCompile);
            // The lookup is given the identifier in lower case and still finds the node that was
            // added in upper case.
            TTreeNodeData copied = Root(target).FindNodeById("{48a32182-16a8-47dd-bd34-56fb945629a4}");
            Assert.Equal("3", copied.Version);
            // The copy is the target's own: changing it leaves the source's node alone.
            copied.SetVersion("4");
            Assert.Equal("3", Root(source).FindNodeById("{48A32182-16A8-47DD-BD34-56FB945629A4}").Version);
        }

        [Fact]
        public void MergeResultRestoresTheLastRecordedVersionOfEachNodeStillInTheTree()
        {
            TDocumentGeneratorModel model = new TDocumentGeneratorModelManager().InsertModel(1);
            TTreeNodeData section = Root(model).AddChild(new TTreeNodeData("S"));
            TTreeNodeData text = section.AddChild(new TTreeNodeData("T"));
            text.SetVersion("9");
            section.SetVersion("9");
            TDgdMergeFileResult result = new TDgdMergeFileResult();
            // T gets two recorded versions, "1" then "2", and RestoreVersions sets the later one.
            // "Gone" has no node in the tree and is passed over, and S, with nothing recorded,
            // keeps "9".
            result.AddOldVersion("T", "1");
            result.AddOldVersion("T", "2");
            result.AddOldVersion("Gone", "5");

            result.RestoreVersions(model.DGDStream);

            Assert.Equal("2", text.Version);
            Assert.Equal("9", section.Version);
            // Nothing recorded: nothing changes.
            new TDgdMergeFileResult().RestoreVersions(model.DGDStream);
            Assert.Equal("2", text.Version);
        }

        [Fact]
        public void DividersDefaultToOneAndAreWrittenAsIdValuePairs()
        {
            TNumericDividers dividers = new TNumericDividers();
            Assert.Equal(1, dividers["a"]);
            dividers["a"] = 1000;
            dividers["b"] = 5;
            // Writing "a" again replaces its value but keeps its first place in the string, giving
            // "a=100,b=5".
            dividers["a"] = 100;
            Assert.Equal("a=100,b=5", dividers.ToString());
            dividers["c"] = 1;
            // After ClearDivider, the id "c" no longer appears in the string.
            dividers.ClearDivider("c");
            Assert.Equal("a=100,b=5", dividers.ToString());
            Assert.Equal(100, dividers["a"]);
            Assert.Equal("", new TNumericDividers().ToString());
        }

        [Fact]
        public void CompilerSettingsAreSerialisedForTheReportCompiler()
        {
            // The constructor's true argument shows up as HighLightXBRL and its 3 as PageNoOffset,
            // while AddXbrl is written as false.
            string xml = new TReportCompilerSettings(null, null, TCompileTarget.ctHTML, "out.htm", true, 3).Serialize();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            Assert.Equal("ReportCompilerSettings", root.Name);
            // The target is written as its enum's integer value, not its name.
            Assert.Equal(((int)TCompileTarget.ctHTML).ToString(), root["CompileTarget"].InnerText);
            Assert.Equal("false", root["AddXbrl"].InnerText);
            Assert.Equal("true", root["HighLightXBRL"].InnerText);
            Assert.Equal("3", root["PageNoOffset"].InnerText);
        }
    }
}
