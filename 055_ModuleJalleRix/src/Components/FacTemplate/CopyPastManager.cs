/*
 * Copies and pastes fee-template records. Each pasted record is a clone with a fresh ID from
 * GenerateCode.GuidMumber, and its parent keys are pointed at the paste target before it is
 * created through the frame's CRUD. Deploy subtrees travel through MMF: CopyFeeTemDeploy calls
 * Push and PastFeeTemDeploy calls PullEnumerable. Argument and fee records come from CopyPastData.
 * When a deploy node or a fee is pasted, its dependent rows in dbCache are cloned by their old ID,
 * re-keyed to the new one, and added to the cache after the parents are created.
 */
using AlriVik.Infrastucture.Utility;
using ZALRIZA.AppBase;
using DynamicExpresso.Exceptions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture;

namespace Module.JalleRix.Components.FacTemplate
{
    public static class CopyPastManager
    {
        /// <summary>
        /// Does nothing when no target deploy is given. The copied objects are cloned so the source
        /// rows keep their own IDs.
        /// </summary>
        public static void PastFeeTemArgs(FrameViewCore frame,FeeTemDeploy parent)
        {
            if(parent==null)
               return;
            var copy_m = new CopyPastData<FeeTemArgs>(frame);
            var copy_m1 = copy_m.Copys.Select(m => m.Clone()).ToList();
            foreach (var m in copy_m1)
            {
                // A new ID keeps the clone from colliding with its source row, and the target's ID
                // and template type make the pasted args belong to it.
                m.ID = GenerateCode.GuidMumber;
                m.Deploy_ID = parent.ID;
                m.FAC_Template_Type = parent.FAC_Template_Type;
            }
            var items = copy_m1.Select(m => frame.DataView.CreateItem(m) as RollbackItem).ToList();
            frame.CRUD.Creates(items);
        }
        public static void CopyFeeTemDeploy(FrameViewCore gvm)
        {
            // The clipboard is cleared before the selection check, so it is emptied even when
            // nothing is selected.
            Clipboard.Clear();
            if (gvm.SelectedItems.Count == 0)
                return;
            var SelectedItems = gvm.SelectedItems.Cast<ItemNode>();
            // Only nodes at the shallowest selected level are expanded. For example, with
            // selections at levels 1 and 2, only the level-1 nodes and their flattened descendants
            // are copied.
            int TopNode = SelectedItems.Min(m => m.NodeLevel);

            var _FocusedValue = SelectedItems.Where(m => m.NodeLevel == TopNode).SelectMany(m => m.FlattenValue<FeeTemDeploy>());
            var _items = gvm.DataView.dbCache.ItemsWidthChildren<FeeTemDeploy>(_FocusedValue);

            MMF.Push(_items);



        }
        /// <summary>
        /// The pulled list is rebuilt into an ID/PID tree ordered by ODR. Each top-level subtree is
        /// then re-keyed and placed under the focused node.
        /// </summary>
        public static void PastFeeTemDeploy(TreeDataCore<FeeTemDeploy> gvm, FeeTemDeployCRUD curd, ItemNode focused)
        {
            List<FeeTemDeploy > copy_m = MMF.PullEnumerable<FeeTemDeploy>().ToList();
            //目标
            var pnode = focused;

            if (pnode == null||copy_m.Count==0)
                return;
            // Pasted roots become children of the focused node (粘为下级), after its own children.
            int newODR = focused.Children.Count;
            var new_treeItems1 = new List<FeeTemArgs>();

            var item = TreeNodeFoactor.NewTree<IIdPid>(null, copy_m, m => m.ODR);
            item.Children.ForEach(top =>
            {
                // Order matters within each visit. The args are looked up by the node's old ID,
                // then the ID is replaced, then the children's PIDs are set to the new ID.
                top.Traverse(node =>
                {
                    // 赋基础取费
                    top.Value.PID = pnode.ID;
                    var deploy = (FeeTemDeploy)node.Value;

                    ///复制实例
                    var new_treeItems = gvm.dbCache.Items<FeeTemArgs>().Where(k => k.Deploy_ID == deploy.ID).Select(m => m.Clone()).ToList();
                    deploy.ID = GenerateCode.GuidMumber;

                    // Every pasted node takes the focused node's template type, even when the
                    // source had a different one.
                    deploy.FAC_Template_Type = focused.ItemValue<FeeTemDeploy>().FAC_Template_Type;

                    // 子取费公式
                    node.Children.ForEach(o => { o.Value.PID = deploy.ID; });

                    ///实例价格
                    new_treeItems.ForEach(o => {
                        o.ID = GenerateCode.GuidMumber;
                        o.Deploy_ID = deploy.ID;
                        o.FAC_Template_Type = deploy.FAC_Template_Type;
                    });
                    new_treeItems1.AddRange(new_treeItems);

                });
            });

            // A view item is built for every node in the re-keyed tree, and the items are created
            // starting at newODR.
            var items = item.FlattenValue().Select(m => gvm.CreateItem(m));
            curd.Creates(items, newODR);
            
            // The cloned args go straight into dbCache after the deploy rows are created.
            gvm.dbCache.AddList(new_treeItems1);

        }

        /// <summary>
        /// Does nothing when no target template is given. For each copied fee, its FacFeeItem rows
        /// are cloned from the cache under the old fee ID, rebuilt as a tree, and re-keyed to the
        /// new fee.
        /// </summary>
        public static void PastFee(FrameViewCore frame,FACTemplate parent)
        {
            if (parent == null)
                return;
            var copy = new CopyPastData<FacFee>(frame);
            var copy_m = copy.Copys.Select(m => m.Clone()).ToList();

            List<FacFeeItem> _Items = new List<FacFeeItem>();
            //一个复制值
            foreach (var item in copy_m)
            {
                // This reads the fee's old ID, so it has to run before the ID is replaced on the
                // next line.
                var c_treeItems = frame.dbCache.Items<FacFeeItem>().Where(m => m.Fee_ID == item.ID).Select(m => m.Clone()).ToList();
                item.ID = GenerateCode.GuidMumber;
                item.FAC_Template_ID = parent.ID;
                var new_c_treeItems = TreeNodeFoactor.NewTree<IIdPid>(null, c_treeItems, m => m.ODR);
                 // Each detail row gets a new ID, the new fee ID and the target template ID. Its
                 // children's PIDs are then set to that new ID so the hierarchy survives.
                 new_c_treeItems.TraverseForChild(o => {
                    //取费明细
                    var item_Cfee = (FacFeeItem)o.Value;
                    item_Cfee.ID = GenerateCode.GuidMumber;
                    item_Cfee.Fee_ID = item.ID;
                    item_Cfee.FAC_Template_ID = parent.ID;
                    //子取费
                    o.Children.ForEach(m => { m.Value.PID = item_Cfee.ID; });
                });
                _Items.AddRange(new_c_treeItems.FlattenValue<FacFeeItem>().ToList());

            }
            var items = copy_m.Select(m => frame.DataView.CreateItem(m) as RollbackItem).ToList();
            frame.CRUD.Creates(items);


            // The details are added to the cache only after their fees have been created.
            frame.dbCache.AddList(_Items);
        }

    }
}
