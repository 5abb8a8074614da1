/*
 * Builds DevExpress layout groups of fee-factor options. CreateUIMultipleGroup groups the options
 * by Type and asks CreateUISpecificGroup for one group box per type. Each option becomes a
 * labelled combo box of its child FeeTemDeploy rows from DbFactorSetting, preselected from the
 * pairs dictionary and wired to ChangeOptionCommand. TipContent supplies the label template that
 * carries an option's remark.
 */
namespace ZALRIZA.AppBase.DbCore
{
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.LayoutControl;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using ZALRIZA.AppBase.FrameCore.Controls;
    using ZALRIZA.AppBase.Model.FactorSetting;
    using ZALRIZA.AppBase.Model.WandH;
    using ZALRIZA.AppBase.Model;
    using AlriVik.Infrastucture.Event;

    public static class FactorOptionCreate
    {
        public static LayoutGroup CreateUIMultipleGroup(IEnumerable<FeeTemDeploy> TemDeployOptions,
            Dictionary<string, FeeRatioOptionConfig> pairs,
            LayoutGroup parent = null)
        {
            parent = parent ?? new LayoutGroup();
            // A passed-in parent is cleared first, so calling again rebuilds its contents instead
            // of appending to them.
            parent.Children.Clear();
            foreach (var group in TemDeployOptions.GroupBy(m => m.Type))
            {
                var grop = CreateUISpecificGroup(group.ToList(), pairs, group.Key);
                parent.Children.Add(grop);
            }
            return parent;
        }
        public static LayoutGroup CreateUISpecificGroup(IEnumerable<FeeTemDeploy> TemDeployOptions,
            Dictionary<string, FeeRatioOptionConfig> pairs,
            string groupName)
        {
            var groupOption = new LayoutGroup
            {
                Header = groupName + " 参数设置",
                View = LayoutGroupView.GroupBox,
                Orientation = Orientation.Vertical
               
            };
            foreach (var item in TemDeployOptions)
            {
                // The choices are the FeeTemDeploy rows whose PID equals this option's ID, shown
                // by Name and stored by ID.
                var DbResidentGrade = DbFactorSetting.Instance.FeeTemDeploy.Where(m => m.PID == item.ID).ToList();
                // pairs must hold an entry for every option ID, because a missing key makes the
                // indexer throw KeyNotFoundException.
                var cobo = new ComboBoxEdit() { ItemsSource = DbResidentGrade,
                    DisplayMember = "Name",
                    ValueMember = "ID",
                    EditValue = pairs[item.ID].ItemID,
                    EditValuePostMode = PostMode.Delayed
                };
                var li = new LayoutItem { Label = item.Name, LabelTemplate = TipContent(item.Remark),
                  Content = cobo };
                cobo.EditValueChanging += (s, e) =>
                {
                };
                // EditValueChanged is routed by name to ChangeOptionCommand, which is how a
                // selection reaches the bound command.
                EventCommand.EventToCommand(cobo, "EditValueChanged", "ChangeOptionCommand");

                groupOption.Children.Add(li);
            }
            //添加例外处理
            if (groupName == "人工")
            {
                // Only the group whose name is exactly "人工" gets this extra row.
                var btn = new Button { Content = "打开" };
                var li = new LayoutItem { Label = "地区类别划分索引", Content = btn };
                groupOption.Children.Add(li);
            }
            return groupOption;
        }
        public static DataTemplate TipContent(string tip)
        {
            // The template builds an IocLayoutItemLabel with its TipText set to the remark; Seal
            // freezes the template so the layout item can use it as a shared template.
            var factory = new FrameworkElementFactory(typeof(IocLayoutItemLabel));
            factory.SetValue(IocLayoutItemLabel.TipTextProperty, tip);
            var dataTemplate = new DataTemplate { VisualTree = factory };
            dataTemplate.Seal();
            return dataTemplate;
        }
    }
}
