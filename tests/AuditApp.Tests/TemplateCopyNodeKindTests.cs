/*
 * Builds a source model whose root holds a text-tool node with an XML table node added through it,
 * assigns that model to a second model of the same manager, and looks both nodes up by id in the
 * copy. The copy passes only if each node found is still of its own subclass, not the base tree
 * node class.
 */
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using TreeNodeDataUnit;
using TreeNodeWpToolDataUnit;
using TreeNodeXMLTableDataUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class TemplateCopyNodeKindTests
    {
        /// <summary>The frames take a text or table node as its own class: a copied template's nodes keep their kinds.</summary>
        [Fact]
        public void AssignCopiesEachNodeAsItsOwnKind()
        {
            TDocumentGeneratorModelManager Manager = new TDocumentGeneratorModelManager();
            TDocumentGeneratorModel Source = Manager.InsertModel(1);
            TTreeNodeData Root = (TTreeNodeData)Source.DGDStream.RootTreeNodeData;
            Root.AddChild(new TTreeNodeWpToolData("{T}")).AddChild(new TTreeNodeXMLTableData("{X}"));
            TDocumentGeneratorModel Target = Manager.InsertModel(2);

            Target.Assign(Source);

            TTreeNodeData Copy = (TTreeNodeData)Target.DGDStream.RootTreeNodeData;
            Assert.IsType<TTreeNodeWpToolData>(Copy.FindNodeById("{T}"));
            Assert.IsType<TTreeNodeXMLTableData>(Copy.FindNodeById("{X}"));
        }
    }
}
