/*
 * Builds a data row manager with a visual row manager over it. Each data row carries a key-ratio
 * attribute with its term and one account interval, and every account in that interval gets a
 * visual account row with closing and opening amounts. A key-ratio tree over the visual manager is
 * shown in TAttributeTreeFrame. The test reads the tree after an empty update on the data manager,
 * then drags one account node onto the other term and checks how the data rows are split.
 */
using System.Collections.Generic;
using AccountRowIntervalUnit;
using AccountRows;
using AccountRowManagerTypes;
using AccountVisualRows;
using AttributeTreeFrameUnit;
using AttributeTreeGridMdUnit;
using CustomDataRows;
using CustomVisualRows;
using KeyRatioAttributeTreeGridMdUnit;
using KeyRatioRowAttributeUnit;
using RowAccountUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The key-ratio attribute tree, built from a row manager's account rows and shown in the attribute tree frame.</summary>
    public class AttributeTreeFrameTests
    {
        class RowManager : TCustomDataRowManager { }

        /// <summary>The key-ratio tree with the program's terms as its top nodes.</summary>
        class Tree : TKeyRatioAttributeTreeGridMd
        {
            public Tree(TCustomVisualRowManager Manager) : base(Manager) { }

            /// <summary>
            /// The two term nodes go under the root before any row is placed, so children 0 and 1
            /// are Liquidity and Solvency.
            /// </summary>
            protected internal override void PreBuildTree()
            {
                foreach (string Term in new[] { "Liquidity", "Solvency" })
                    ((TKeyRatioAttributeTreeGridNode)RootNode.AddChild()).Term = Term;
            }
        }

        /// <summary>A data row with the term, holding the accounts; one visual row per account with its closing and opening amounts.</summary>
        static TDataRow Row(RowManager Data, TCustomVisualRowManager Visual, string Term, params object[] AccountAndAmounts)
        {
            TDataRow Row = new TDataRow(Data);
            TKeyRatioRowAttribute Attribute = new TKeyRatioRowAttribute(default(TRowAttributeKind));
            Attribute.SetValueEx(Term, false);
            Row.RowAttributes.Add(Attribute);
            TRowAccountInterval Interval = new TRowAccountInterval();
            Row.AccountIntervals.Add(Interval);
            // The arguments are read in triples of id, closing and opening, for example "1910",
            // 100m, 80m. The amounts must be decimal literals, since unboxing an int to decimal
            // throws.
            for (int I = 0; I < AccountAndAmounts.Length; I += 3)
            {
                TRowAccount Account = new TRowAccount((string)AccountAndAmounts[I]);
                Interval.RowAccountList.Add(Account);
                TVisualAccountRow VisualRow = new TVisualAccountRow(Visual, Account, Interval.RowAccountList);
                // Index 0 holds the closing amount and index 1 the opening amount, matching the
                // tree's ClosingValue and OpeningValue.
                VisualRow.VisualValues[0] = (decimal)AccountAndAmounts[I + 1];
                VisualRow.VisualValues[1] = (decimal)AccountAndAmounts[I + 2];
            }
            return Row;
        }

        /// <summary>
        /// Renders each term node as "Term closing/opening [account captions]", with terms joined
        /// by "; ".
        /// </summary>
        static string Shown(TKeyRatioAttributeTreeGridMd Tree)
        {
            List<string> Result = new List<string>();
            for (int I = 0; I < Tree.RootNode.ChildCount; I++)
            {
                TKeyRatioAttributeTreeGridNode Term = (TKeyRatioAttributeTreeGridNode)Tree.RootNode.get_Children(I);
                List<string> Accounts = new List<string>();
                for (int J = 0; J < Term.ChildCount; J++)
                    Accounts.Add(((TAttributeTreeGridNode)Term.get_Children(J)).Caption);
                Result.Add(Term.Term + " " + (decimal)Term.ClosingValue + "/" + (decimal)Term.OpeningValue + " [" + string.Join(",", Accounts) + "]");
            }
            return string.Join("; ", Result);
        }

        [Fact]
        public void The_tree_groups_the_account_rows_under_their_terms_and_follows_the_row_managers_changes()
        {
            RowManager Data = new RowManager();
            TCustomVisualRowManager Visual = new TCustomVisualRowManager(Data);
            TDataRow Liquidity = Row(Data, Visual, "Liquidity", "1910", 100m, 80m, "1930", 50m, 0m, "1940", 0m, 0m);
            Row(Data, Visual, "Solvency", "2081", 300m, 300m);
            Tree Tree = new Tree(Visual);
            TAttributeTreeFrame Frame = new TAttributeTreeFrame(null);
            Frame.Init(Tree);

            // The row manager's rows change: the frame rebuilds the tree (an account without amounts stays out).
            Data.BeginUpdate();
            // The update ends without any change, yet the frame rebuilds the tree. Liquidity sums
            // to 100 + 50 + 0 = 150 closing and 80 + 0 + 0 = 80 opening. 1940 has both amounts
            // zero, so it gets no node.
            Data.EndUpdate();
            Assert.Equal("Liquidity 150/80 [1910,1930]; Solvency 300/300 [2081]", Shown(Tree));
            // The frame's model manager holds the very tree passed to Init.
            Assert.Same(Tree, Frame.ModelManager.Model);

            // An account dragged onto another term takes it: it leaves its row for a row of its own, right after, with that term.
            TAttributeTreeGridNode Account = (TAttributeTreeGridNode)Tree.RootNode.get_Children(0).get_Children(1);
            TAttributeTreeGridNode Solvency = (TAttributeTreeGridNode)Tree.RootNode.get_Children(1);
            TAttributeTreeGridNodeDragObject Drag = new TAttributeTreeGridNodeDragObject(null, TAttributeTreeGridNodeDragKind.atgndkRow, Account, false);
            // Over another term the drop is offered outside that node. Over the dragged node
            // itself, nothing is offered.
            Assert.Equal(TRowZones.rzOutside, Solvency.DragOver(Drag));
            Assert.Equal(TRowZones.rzNone, Account.DragOver(Drag));
            int Rebuilt = 0;
            // Observers added after building count how many times the visual manager notifies
            // because of the drop.
            Visual.AddObserver((Command, Data2) => Rebuilt++);
            // 1930 leaves Liquidity's interval, and 1940 stays there though hidden. A new data row
            // right after Liquidity holds 1930 with the term Solvency, and observers are notified
            // once.
            Solvency.DragDrop(Drag, TRowZone.rzAfter);
            TDataRow Moved = (TDataRow)Liquidity.GetNextRow();
            Assert.Equal(new[] { "1910", "1940" }, new[] { Liquidity.AccountIntervals[0].RowAccountList[0].AccountId, Liquidity.AccountIntervals[0].RowAccountList[1].AccountId });
            Assert.Equal("1930", Moved.AccountIntervals[0].RowAccountList[0].AccountId);
            Assert.Equal("Solvency", ((TKeyRatioRowAttribute)Moved.RowAttributes.ContainsId(TKeyRatioRowAttribute.Id).GetInstance()).GetTerm());
            Assert.Equal("Liquidity", ((TKeyRatioRowAttribute)Liquidity.RowAttributes.ContainsId(TKeyRatioRowAttribute.Id).GetInstance()).GetTerm());
            Assert.Equal(1, Rebuilt);
        }
    }
}
