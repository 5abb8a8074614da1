/*
 * Shows a resizable modal dialog bound to a ChroseRcjViewmodel and returns whether the user
 * applied a selection. Before the dialog opens, the view model gets the view, its grid is filled
 * from mMMSA and filter, and its multi-select and price flags are set. The apply button closes the
 * dialog only when ChroseData holds at least one item, and it runs UseChroseMachineAssort and then
 * the caller's action first.
 */
using Module.JalleRix.Components.Chrose;
using static Module.JalleRix.Components.Chrose.PageParama;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Components
{
    public static class ChroseRcjExtensions
    {
        /// <summary>
        /// 选择人材机
        /// </summary>
        public static bool OpenChroseRcj(this ChroseRcjViewmodel vm, MMMSA mMMSA,
            System.Action<IDialog> action = null,
            FilterData filter = null, bool limiPrice = false,
            string replaceName = "", bool singleSel = false)
        {
            // The apply lambda captures this flag. It stays false if the dialog is closed any
            // other way, so true is returned only after a successful apply.
            bool diaRes = false;
            var view = new ChroseRcj()
            {
                DataContext = vm,
            };
            var appstr = "选择人材机并";
            // With replaceName empty, the button and caption end in "应用". With replaceName "X"
            // they end in "替换 X".
            var apptype = string.IsNullOrEmpty(replaceName) ? "应用" : "替换 " + replaceName;
            vm.View = view;

            var panel = new EditPanel(view)
            {
                Caption = appstr + apptype,
            };

            vm.InitGrid(mMMSA, filter);
            // Multi-select is on only when singleSel is false and no replace target is given, so a
            // replace always picks a single item.
            vm.CanMultipleChose = !singleSel && string.IsNullOrEmpty(replaceName);
            vm.ExchangeLimitAndPrice = limiPrice;

            panel.CreateRCmd(apptype, (res) =>
            {
                diaRes = vm.ChroseData.Count > 0;
                if (diaRes)
                {
                    vm.UseChroseMachineAssort();
                    action?.Invoke(res);
                    res.Close();
                }
                else
                    Messagebox.MessageShow("未选择任何数据", System.Windows.MessageBoxImage.Stop);
            });

            panel.CreateRCmd("关闭", (res) => res.Close());


            // ShowDialog blocks until the window closes, so diaRes is final when it is returned.
            panel.ToForm(800, 1200, System.Windows.ResizeMode.CanResize,
            System.Windows.WindowStartupLocation.CenterScreen)
            .ShowDialog();
            return diaRes;
        }
    }
}
