/*
 * Gathers the data one calculation run needs. The constructor builds three InvDetail trees from
 * the current project's cache and formula helpers, then clears the project's fee formulas. Deep
 * selects full calculation or single-component calculation.
 */
using System;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Common.Calculate
{
    public class CalculateArgs
    {
        /// <summary>
        /// This is read from the singleton on every access, so the cache always comes from the
        /// current project instance.
        /// </summary>
        private ProjectBase ProjectBase => ZALRIZA.AppBase.ProjectBase.Instance;
        //主项目缓存
        private DbProject dbProject => this.ProjectBase.DbProject;
        private DbCache Cache => dbProject.dbCache;

        public TreeNode<InvDetail> SourceTree { get; private set; }
        public TreeNode<InvDetail> SuperForTree { get; private set; }
        public TreeNode<InvDetail> RefeTree { get; private set; }
        /// <summary>
        /// 是否深度计算.true 深度计算;false仅计算单个构件,一般用于构件实时计算，如属性面板实施计算
        /// </summary>
        public bool Deep { get; set; }

        /// <summary>
        /// The parameterless form defaults to deep calculation.
        /// </summary>
        public CalculateArgs():this(true)
        {

        }
        public CalculateArgs(bool deep)
        {
            // The null selector is cast so the call binds to the overload taking Func<InvDetail,
            // int>.
            SourceTree = TreeNodeFoactor.NewTree(new TreeNode<InvDetail>(), this.Cache.Items<InvDetail>(), (Func<InvDetail, int>)null);
            SuperForTree = InvDetailClaExpress.NewTreeSuperFormula();
            RefeTree = TreeNodeFoactor.NewTreeReference(this.Cache);
            // This runs on every construction, after the trees are built.
            dbProject.ClearFeeFormula();

            Deep = deep;
        }
    }
}
