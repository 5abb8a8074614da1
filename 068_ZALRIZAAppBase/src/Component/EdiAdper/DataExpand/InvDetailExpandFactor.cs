/*
 * Builds a tree of InvDetailExpand rows from every cached InvDetail. Rows whose PID is null become
 * roots, and each other row goes under the row whose ID equals its PID. Fee columns are then
 * rolled up from children to parents, and Source flattens the tree back to a sequence.
 */
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DbCore;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm.Native;
using ZALRIZA.AppBase.Common.Cache;

namespace ZALRIZA.AppBase.Component.EdiAdper.DataExpand
{
    public class InvDetailExpandFactor
    {
        public TreeNode<InvDetailExpand> Tree;
        /// <summary>
        /// Expects at least one top-level node; the first child of the tree root is returned.
        /// </summary>
        public TreeNode<InvDetailExpand> RootNode => Tree.Root.Children[0];

        protected static DbProject dbProject => ProjectBase.Instance.DbProject;
        protected DbCache dbCache => dbProject.dbCache;
        public InvDetailExpandFactor()
        {
            var T = dbCache.Items<InvDetail>().Select(m => new InvDetailExpand(m));
            Tree = TreeNodeFoactor.NewTree<InvDetailExpand>(T, m => m.Value.PID == null,
                (p, s) =>
                {
                    TreeNodeFoactor.AddChildAction<InvDetailExpand>(s, p, (a, b) =>
                    {
                        var A = a.Value;
                        var B = b.Value.Value;
                        return (A.PID != null) && (A.PID == B.ID);
                    });
                });

            AppendFeeItemCols();

        }

        protected void AppendFeeItemCols()
        {
            Tree.TraverseDesc(node =>
            {
                if (node == null) return;
                if (node.Children.Count > 0)
                {
                    node.Value.Frd.FeeItemCols.ForEach(ca =>
                    {
                        // A parent's column is replaced by the sum of its children's values, with
                        // null counting as zero; any value the parent held from its own formulas
                        // is overwritten.
                        node.Value[ca.Key] = node.Children.Sum(m => m.Value[ca.Key] == null ? 0 : (decimal)m.Value[ca.Key]);
                    });
                }
            });
        }
        public IEnumerable<InvDetailExpand> Source
        {
            get
            {
                return Tree.FlattenValue<InvDetailExpand>();
            }
        }
    }
}
