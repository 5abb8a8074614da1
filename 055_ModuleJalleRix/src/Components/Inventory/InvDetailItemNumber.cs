/*
 * Assigns, customizes and clears the ItemNumber and ItemCode of InvDetail rows in the inventory
 * tree shown by a FrameTreeInvDetail. Each action reads the frame's focused row or node when it
 * runs. It gathers the affected rows, either the flattened subtree of the focus or the whole
 * data-view buffer filtered by InvType. It then mutates those InvDetail objects in place. Most
 * actions finish with DataSource.Refresh so the tree redraws, while WriteItemCode hands the
 * changed nodes to DbProjectUpdate.UpdateCalculateRange instead.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Spreadsheet;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture.Utility;
using System.Collections.Generic;
using System.Linq;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 查看详细界面中右键菜单关于项目序号相关操作、
    /// </summary>
    public class InvDetailItemNumber
    {
        /// <summary>
        /// The frame supplies the focused row, the focused node, the data view and the project, and
        /// every property below reads through it on each access.
        /// </summary>
        private FrameTreeInvDetail InvFrame;

        protected DbProject dbProject => InvFrame.dbProject;

        protected ZALRIZA.AppBase.Common.Cache.DbCache dbCache => dbProject.dbCache;

        protected Unity.IUnityContainer Container => InvFrame.Container;

        private InvDetail FocusedRow => InvFrame.FocusedValue;


        public InvDetailItemNumber(FrameTreeInvDetail frameTree)
        {
            InvFrame = frameTree;
        }


        /// <summary>
        /// 设置当前节点及所有子节下的物资序号
        /// </summary>
        /// <param name="code">序号编码规则，如1.1.2.3，范围1-99可自定义</param>
        public void SetItemNumber(string code)
        {
            //节点及子节点
            var range = InvFrame.FocusedNode.FlattenValue<InvDetail>();

            //1:原序号清空
            range.ForEach(m => m.ItemNumber = null);
            //2:序号生成
            ZALRIZA.AppBase.Model.WandH.LevelCodeGenerate.UseCode(ZALRIZA.AppBase.Model.WandH.CodeEdit.Factor(code, 10), range, (current, previous, cedit) => current.ItemNumber = cedit.NewCode(previous?.ItemNumber, current.ItemNumber));
            // Redraws the tree so the regenerated numbers of the flattened subtree become visible.
            InvFrame.DataSource.Refresh();
        }




        /// <summary>
        /// 清除当前清单及其后的其他行的序号
        /// </summary>
        public void ClearItemNumberForOdr()
        {
            // The comparison is >=, so the focused row itself is cleared along with every cached
            // row after it; no refresh follows here.
            var temp = dbCache.Items<InvDetail>(m => m.ODR >= FocusedRow.ODR);
            if (temp == null) return;
            temp.ForEach(m => m.ItemNumber = null);
        }


        /// <summary>
        /// 当前节点及所有子节点清单、序号编码定制
        /// </summary>
        public void CustomizeItemNumber()
        {
            #region 界面展示
            // The focused row's Level is handed to the CustomizeItemNumber editor and repeated in
            // the caption.
            var curLevel = FocusedRow.Level;
            CustomizeItemNumber rate = new CustomizeItemNumber(curLevel );
            string caption = string.Format( "设置「{0}-{1}」及其子节点的序号,序号从级别{2}开始生效", FocusedRow.KeyCode, FocusedRow.Name, curLevel);
            EditPanel edit = new EditPanel(rate) { Caption = caption };
            edit.CreateRCmd("应用", dia =>
            {
                // Flattening happens inside the Apply callback, so it covers the node focused when
                // Apply is pressed, together with all of its descendants.
                var range = ( InvFrame.FocusedRow as ItemNode).FlattenValue<InvDetail>();
                //1:原序号清空
                range.ForEach(m => m.ItemNumber = null);
                //2:序号生成
                rate.LevelCode.UseCode(range, (current, previous, code) => current.ItemNumber = code.NewCode(previous?.ItemNumber, current.ItemNumber));
                dia.Close();
            });
            edit.CreateRCmd("关闭", dia => dia.Close());
            // ShowDialog blocks, so the refresh below runs only after the dialog closes, whether
            // Apply or Close was used.
            edit.ToForm(700, 550, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
            #endregion
            InvFrame.DataSource.Refresh();
        }

        /// <summary>
        /// 回写当前清单及其子节点编码；
        /// 回写范围：编码回写、节点回写、分部分项回写、全部单节点回写
        /// <para>
        /// 提供单独处理当前节点</para>
        /// </summary>
        public void CustomizeItemCode()
        {
            #region 界面展示
            InvdetailCode code_page = new InvdetailCode();
            string caption = string.Format("「{0}-{1}」及其子节点", FocusedRow.KeyCode, FocusedRow.Name);
            code_page.CurrentInv = caption;
            EditPanel edit = new EditPanel(code_page) { Caption = "设置编码" };
            edit.CreateRCmd("应用", dia =>
            {
                // A false result leaves the dialog open and writes no codes.
                if (!code_page.btn_Accept_Click()) return;
                // With range All and DisibleContinuous, numbering restarts for each quota node's
                // subtree. Otherwise one counter runs across all cost rows, or across the focused
                // subtree.
                if (code_page.CodeRange== InvdetailCode.EnumCodeRange.All&&code_page.DisibleContinuous)
                {
                    //刷新带子节点的节点的编码
                    foreach (var p in InvFrame.DataView.BufferTo<ItemNode, InvDetail>().Where(m => m.Item2.InvType == InvDetail.INVType.quota).Select(m => m.Item1))
                    {
                        //范围
                        var range = (InvFrame.DataView as IRoot).Root.MapDataBuffer[p.ID].FlattenNode();
                        // Each call starts its own counter at zero, so every quota subtree is
                        // numbered from 1.
                        WriteItemCode(code_page, range);
                    }
                }
                else
                {
                    var range = Enumerable.Empty<ItemNode>();

                    if (code_page.CodeRange == InvdetailCode.EnumCodeRange.All)
                        range = InvFrame.DataView.BufferTo<ItemNode, InvDetail>().Where(m => m.Item2.InvType == InvDetail.INVType.cost).Select(m => m.Item1);
                    else
                        range = InvFrame.FocusedNode.FlattenNode();
                    WriteItemCode(code_page, range);
                }
                dia.Close();
            });
            edit.CreateRCmd("关闭", dia => dia.Close());
            edit.ToForm(400, 400, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
            #endregion
        }

        /// <summary>
        /// Replaces the tail of option.ItemCode with a running counter; for example, with
        /// "010101000", item 1 becomes "010101001" and item 12 becomes "010101012" because the last
        /// two characters are dropped.
        /// </summary>
        private void WriteItemCode(InvdetailCode option,IEnumerable<ItemNode> items)
        {
            int i = 0;
            foreach (var item in items)
            {
                // Skipped parent nodes do not advance the counter, so the numbering of leaf rows
                // stays gapless.
                if (item.HasChildren && option.IgnoreParentNode)
                    continue;
                i++;
                var tempCode = option.ItemCode.Remove(option.ItemCode.Length - i.ToString().Length);
                tempCode += i.ToString();
                (item.Value as InvDetail).ItemCode = tempCode;
            }
            // The full sequence, including skipped parents, is passed on for recalculation.
            DbProjectUpdate.UpdateCalculateRange(dbProject, items);
        }

        /// <summary>
        /// 清除编码或者序号
        /// </summary>
        /// <param name="type"></param>
        /// <param name="all"></param>
        public void ClearItemCodeOrNumber(string type, bool all)
        {
            // The type is matched against the two property names; any other string changes nothing
            // and only refreshes.
            if (type == nameof(InvDetail.ItemCode))
            {
                // With all set, only cost rows across the whole buffer are cleared; otherwise
                // every row in the focused subtree is cleared regardless of InvType.
                if (all)
                    Messagebox.MessageYesAction("您确认要清除所有清单的编码吗？", () => { InvFrame.DataView.BufferToIItemViewModels<InvDetail>().Where(m => m.Item2.InvType == InvDetail.INVType.cost).ForEach(m => m.Item2.ItemCode = null); });
                else
                    Messagebox.MessageYesAction($"您确认要清除{InvFrame.FocusedValue?.KeyCode}{InvFrame.FocusedValue?.Name}及其所有子节点的编码吗？", () => { InvFrame.FocusedNode.FlattenValue<InvDetail>().ForEach(m => m.ItemCode = null); });
            }
            else if (type == nameof(InvDetail.ItemNumber))
            {
                if (all)
                    Messagebox.MessageYesAction("您确认要清除所有清单的序号吗？", () => { InvFrame.DataView.BufferToIItemViewModels<InvDetail>().Where(m => m.Item2.InvType == InvDetail.INVType.cost).ForEach(m => m.Item2.ItemNumber = null); });
                else
                    Messagebox.MessageYesAction($"您确认要清除{InvFrame.FocusedValue?.KeyCode}{InvFrame.FocusedValue?.Name}及其所有子节点的序号吗？", () => { InvFrame.FocusedNode.FlattenValue<InvDetail>().ForEach(m => m.ItemNumber = null); });
            }
            InvFrame.DataSource.Refresh();
        }
    }
}
