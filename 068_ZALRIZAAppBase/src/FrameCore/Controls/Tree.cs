/*
 * Framework tree preset to edit in a dialog form with cached posting, to expand all nodes
 * automatically and to shade alternate rows.
 */
using AlriVik.Frame.Controls;

namespace ZALRIZA.AppBase.FrameCore.Controls
{
    /// <summary>
    /// 增强型Tree
    /// </summary>
    public class Tree : AlriVik.Frame.Controls.Tree
    {
        public Tree() : base()
        {
            IView.EditFormShowMode = DevExpress.Xpf.Grid.EditFormShowMode.Dialog;
            IView.EditFormPostMode = DevExpress.Xpf.Grid.EditFormPostMode.Cached;
            ((TreeViewEx)View).AutoExpandAllNodes = true;
            IView.UseEvenRowBackground = true;
        }
    }
  
}
