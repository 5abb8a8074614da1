/*
 * Framework grid preset to edit rows in a dialog edit form and to shade alternate rows.
 */
using DevExpress.Xpf.Grid;
using System.Windows.Markup;
using AlriVik.Frame.Controls;

namespace ZALRIZA.AppBase.FrameCore.Controls
{
    /// <summary>
    /// 增强型Grid
    /// </summary>
    public class Grid : AlriVik.Frame.Controls.Grid
    {
        public Grid() : base()
        {
            this.IView.EditFormShowMode = EditFormShowMode.Dialog;
            IView.UseEvenRowBackground = true;
        }
    }
   
}
