/*
 * Builds the editors for the project configuration. Dialog shows a modal form with close,
 * restore-default and apply commands. Flyout returns a panel that applies its edits when it is
 * hidden and then recalculates everything. Both bind an EditValue<ProjectConfig> to the current
 * project's PConfig. Applying loads the new value into PConfigManager, saves it through DbProject
 * and publishes it on RxValueChanged, in that order. _SetAllDigit wires a button that sets every
 * digit setting to one value.
 */
using System.Windows;
using Prism.Ioc;
using Prism.Unity;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using Unity;
using AlriVik.Frame.EditForm;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Controls;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using AlriVik.Infrastucture.Common;
using System.Linq;
using LayoutGroup = DevExpress.Xpf.Docking.LayoutGroup;

namespace ZALRIZA.AppBase.Component.PConfigOpreate
{
    public class ProjectConfigFactor
    {
        /// <summary>
        /// Read through the singleton each time, so the current project is always used.
        /// </summary>
        static ProjectBase ProjectBase => ProjectBase.Instance;
        static DbProject DbProject => ProjectBase.DbProject;

        /// <summary>
        /// 显示标准对话框
        /// </summary>
        /// <param name="Container"></param>
        public static void Dialog(IUnityContainer Container)
        {
            // ShowDialog blocks until the form closes.
            EditPanelDialog(Container).ToForm().ShowDialog();
        }

        /// <summary>
        /// 创建标准对话框的EditPanel
        /// </summary>
        /// <param name="Container"></param>
        /// <returns></returns>
        static EditPanel EditPanelDialog(IUnityContainer Container)
        {
            // Each call resolves its own EditValue from the container, bound to the live PConfig.
            EditValue<ProjectConfig> ev = Container.Resolve<EditValue<ProjectConfig>>();
            ev.SetValue(DbProject.PConfig);

            ev.CreateCmd("关闭", res => { res.Close(); });

            ev.CreateCmd("恢复默认(_C)", res =>
            {
                // Restoring defaults only loads them into the editor and PConfigManager. Nothing
                // is saved until Apply is used.
                ev.NewValue = DbProject.PConfig.Default;
                PConfigManager.Instance.LoadCfg(DbProject.PConfig.Default);
            }, EditValueExtensions.LeftRightCmd.RightDown);

            ev.CreateCmd("应用", res =>
            {
                PConfigManager.Instance.LoadCfg(ev.UseNewValue());
                // Subscribers to RxValueChanged are notified only after the config has been saved.
                DbProject.SaveConfig(DbProject.PConfig);
                DbProject.PConfig.RxValueChanged.OnNext(DbProject.PConfig);
            });
            var epl = EditPanel.ToEditPanel(Container, ev);

            _SetAllDigit(epl, ev);

            return epl;
        }

        public static EditPanel Flyout(IUnityContainer Container)
        {
            EditValue<ProjectConfig> ev = Container.Resolve<EditValue<ProjectConfig>>();
            ev.SetValue(ProjectBase.Instance.DbProject.PConfig);
            var epl = EditPanel.ToEditPanel(Container, ev);
            // Fires only on the change from visible to hidden, so showing the panel does not apply
            // anything.
            epl.IsVisibleChanged += (ss, ee) =>
            {
                if (!(bool)ee.NewValue && (bool)ee.OldValue)
                {
                    PConfigManager.Instance.LoadCfg(ev.UseNewValue());
                    DbProject.SaveConfig(DbProject.PConfig);
                    DbProject.PConfig.RxValueChanged.OnNext(DbProject.PConfig);

                    // Only the flyout path triggers a full recalculation after applying.
                    Common.Calculate.CalOnce.CalculatesAll();
                }
            };

            _SetAllDigit(epl, ev);
            return epl;
        }

        private static void _SetAllDigit(EditPanel editFrom, EditValue<ProjectConfig> ev)
        {
            // Depends on the panel's layout: the first item of the document container must be a
            // DocumentIdentPanel whose content holds the edit items.
            var elementItem = (((editFrom.DocumentContainer as LayoutGroup).Items[0] as DocumentIdentPanel).Content as FrameworkElement).GetElementsForType<EditLayoutItem>().ToList();
            // First throws if no ButtonEdit named btn_alldigit exists. The cast leaves btn null if
            // the content is not a ButtonEdit.
            var btn = elementItem.Select(m => m.Content).First(m => (m as ButtonEdit)?.Name == "btn_alldigit") as ButtonEdit;
            btn.DefaultButtonClick += (s, e) =>
            {
                if (btn.EditValue == null) return;

                int digit = 2;
                // On a failed parse, TryParse overwrites the preset 2 with 0. For example, "abc"
                // sets every digit to 0.
                int.TryParse(btn.EditValue.ToString(), out digit);

                // A chained assignment: all 19 digit settings receive the same value.
                DbProject.PConfig.DigitManual                   =
                DbProject.PConfig.DigitMaterial                 =
                DbProject.PConfig.DigitDfs                      =
                DbProject.PConfig.DigitAssort                   =
                DbProject.PConfig.DigitMachine                  =
                DbProject.PConfig.DigitMachineDetailAmount      =
                DbProject.PConfig.DigitMachineDetailPrice       =
                DbProject.PConfig.DigitSemi                     =
                DbProject.PConfig.DigitSemiDetailAmount         =
                DbProject.PConfig.DigitSemiDetailPrice          =
                DbProject.PConfig.DigitInvDetailAmount          =
                DbProject.PConfig.DigitInvDetailPrice           =
                DbProject.PConfig.DigitInvDetailTotal           =
                DbProject.PConfig.DigitInvFoundAmount           =
                DbProject.PConfig.DigitInvFoundPrice            =
                DbProject.PConfig.DigitInvFoundTotal            =
                DbProject.PConfig.DigitFeeAmount                =
                DbProject.PConfig.DigitFeePrice                 =
                DbProject.PConfig.DigitFeeSubPrice              = digit;
                

                // Resetting and then re-binding refreshes the editor so it shows the values just
                // written to PConfig.
                ev.NewValue = DbProject.PConfig.Default;
                ev.SetValue(ProjectBase.Instance.DbProject.PConfig);
            };
        }
    }
}
