/*
 * Covers three parts. First, building a TAttributeTreeGridMd from the visual rows whose data rows
 * carry a given attribute id. Second, how a drag list tracks whether all its nodes are of one
 * class. Third, the default DragOver of a node and a drag object's ownership of its data. The Grid
 * subclass records each AddRowInTree call and hangs one node per row under the root.
 */
using System.Collections.Generic;
using AccountRowManagerTypes;
using AttributeTreeGridMdUnit;
using CustomDataRows;
using CustomVisualRows;
using RowAttributeUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class AttributeTreeGridMdTests
    {
        /// <summary>
        /// The attribute id the grid is built for. Rows with any other id, or with none, stay out
        /// of the tree.
        /// </summary>
        const string KeyRatioId = "{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}";

        class RowManager : TCustomDataRowManager { }

        /// <summary>
        /// A row attribute whose id is chosen per instance, so that rows can carry the grid's id or
        /// another one.
        /// </summary>
        class Attribute : TCustomRowAttribute
        {
            readonly string FId;
            public Attribute(string Id) : base(default(TRowAttributeKind)) { FId = Id; }
            public override string GetId() { return FId; }
        }

        /// <summary>A grid that puts every row carrying the attribute under the root, as 043's subclasses place theirs.</summary>
        class Grid : TAttributeTreeGridMd
        {
            public readonly List<string> Added = new List<string>();
            public Grid(TCustomVisualRowManager Manager) : base(KeyRatioId, Manager) { }

            protected internal override void AddRowInTree(TCustomVisualRow aVisualRow, IRowAttribute aAttribute)
            {
                // Records the caption and the id of the attribute handed over, which shows that
                // only the matching attribute reaches this method.
                Added.Add(aVisualRow.Caption + ":" + ((TCustomRowAttribute)aAttribute.GetInstance()).GetId());
                ((TAttributeTreeGridNode)RootNode.AddChild()).VisualRow = aVisualRow;
            }
        }

        class OtherNode : TAttributeTreeGridNode
        {
            public OtherNode() : base(null) { }
        }

        static TCustomVisualDataRow Row(TCustomVisualRowManager Manager, RowManager Data, string Caption, string AttributeId, decimal Closing, decimal Opening)
        {
            TCustomDataRow DataRow = new TCustomDataRow(Data);
            // With a null id the data row gets no attribute at all.
            if (AttributeId != null)
                DataRow.RowAttributes.Add(new Attribute(AttributeId));
            TCustomVisualDataRow Result = new TCustomVisualDataRow(Manager, DataRow);
            Result.Caption = Caption;
            Result.VisualValues[0] = Closing;
            Result.VisualValues[1] = Opening;
            return Result;
        }

        [Fact]
        public void TreeIsBuiltFromTheRowsCarryingTheAttributeInRowOrderAndRebuiltFromScratch()
        {
            RowManager Data = new RowManager();
            TCustomVisualRowManager Manager = new TCustomVisualRowManager(Data);
            Row(Manager, Data, "Cash", KeyRatioId, 100.5m, 80m);
            Row(Manager, Data, "Loans", "OtherAttribute", 1m, 1m);
            // A sum row has no data row attribute and must be skipped by the build.
            new TVisualSumRow(Manager, null, true).Caption = "Total";
            Row(Manager, Data, "Stock", KeyRatioId, 40m, -2.25m);
            Grid Tree = new Grid(Manager);

            Tree.BuildTree();
            // The second build records Cash and Stock again, but the root still ends with two
            // children, so each build starts from an empty root.
            Tree.BuildTree();

            Assert.False(Tree.ShowRootNode);
            Assert.Equal(3, Tree.ModelCount());
            // Rows are added in row order, and Loans (other id) and the sum row are left out.
            Assert.Equal(new[] { "Cash:" + KeyRatioId, "Stock:" + KeyRatioId, "Cash:" + KeyRatioId, "Stock:" + KeyRatioId }, Tree.Added);
            Assert.Equal(2, Tree.RootNode.ChildCount);
            TAttributeTreeGridNode Node = (TAttributeTreeGridNode)Tree.RootNode.get_Children(1);
            Assert.Equal("Stock", Node.Caption);
            // The node's closing and opening values are those of the visual row.
            Assert.Equal(40m, (decimal)Node.ClosingValue);
            Assert.Equal(-2.25m, (decimal)Node.OpeningValue);
            // Cell 0 is a TStrMd holding the row's caption.
            Assert.Equal("Stock", ((MvModelUnit.TStrMd)Node.GetCell(0)).Value);
        }

        [Fact]
        public void DragListKnowsWhetherAllItsNodesAreOfOneClassUntilItIsBeingFreed()
        {
            TAttributeTreeGridNodeDragList List = new TAttributeTreeGridNodeDragList();
            // An empty list counts as all of one class.
            Assert.True(List.SameRowClass);
            TAttributeTreeGridNode Plain = new TAttributeTreeGridNode(null);
            OtherNode Other = new OtherNode();
            List.Add(Plain);
            List.Add(new TAttributeTreeGridNode(null));
            Assert.True(List.SameRowClass);
            List.Add(Other);
            Assert.False(List.SameRowClass);
            // Remove, Insert and Delete each update the flag, just as Add does.
            List.Remove(Other);
            Assert.True(List.SameRowClass);
            List.Insert(0, Other);
            Assert.False(List.SameRowClass);
            List.Delete(0);
            Assert.True(List.SameRowClass);

            // After BeforeFree the list stops tracking, so adding a node of another class leaves
            // the flag true.
            List.BeforeFree();
            List.Add(Other);
            Assert.True(List.SameRowClass);
        }

        [Fact]
        public void ADropIsOfferedByTheDraggedNodeAndAListIsRefusedByDefault()
        {
            TAttributeTreeGridNode Target = new TAttributeTreeGridNode(null);
            TAttributeTreeGridNodeDragList Nodes = new TAttributeTreeGridNodeDragList();
            TAttributeTreeGridNodeDragObject DragNode = new TAttributeTreeGridNodeDragObject(null, TAttributeTreeGridNodeDragKind.atgndkRow, new TAttributeTreeGridNode(null), false);
            // The final true makes this drag object own its list. The single-node drag object is
            // given false.
            TAttributeTreeGridNodeDragObject DragList = new TAttributeTreeGridNodeDragObject(null, TAttributeTreeGridNodeDragKind.atgndkRowList, Nodes, true);

            // A plain node offers no drop zone for either a dragged node or a dragged list.
            Assert.Equal(TRowZones.rzNone, Target.DragOver(DragNode));
            Assert.Equal(TRowZones.rzNone, Target.DragOver(DragList));

            // A drag object that owns its data frees it once, when it is disposed.
            DragList.Dispose();
            // Only the owning drag object clears its data on Dispose. The non-owning one keeps its
            // node.
            Assert.Null(DragList.Data);
            DragNode.Dispose();
            Assert.NotNull(DragNode.Data);
        }
    }
}
