/*
 * Builds DevExpress layout groups of labelled combo boxes from fee template deploy rows. Each row
 * becomes one item whose combo lists the rows whose PID equals its ID, shows the currently chosen
 * ItemID from the pairs map, and forwards EditValueChanged to a ChangeOptionCommand on the group's
 * DataContext. CreateUIMultipleGroup empties a given or new parent and adds one such group per
 * distinct Type.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore.Controls;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Infrastucture.Common;
using AlriVik.Infrastucture.Event;
using ZALRIZA.AppBase.Model;

namespace Module.JalleRix.Common
{
    public static class FactorOptionCreate
    {

        public static LayoutGroup CreateUIMultipleGroup(IEnumerable<FeeTemDeploy> TemDeployOptions, Dictionary<string, FeeRatioOptionConfig> pairs, LayoutGroup parent = null)
        {
            parent = parent ?? new LayoutGroup();
            // Clearing first means a reused parent has its groups replaced instead of appended to.
            parent.Children.Clear();

            // For example, rows typed A, B, A give two groups: A with two combos and B with one,
            // each headed by its key plus the settings suffix.
            foreach (var item in TemDeployOptions.GroupBy(m => m.Type))
            {
                var lggroup = CreateUISpecificGroup(item.ToList(), pairs, item.Key);
                parent.Children.Add(lggroup);
            }


            return parent;
        }

        public static LayoutGroup CreateUISpecificGroup(IEnumerable<FeeTemDeploy> TemDeployOptions, Dictionary<string, FeeRatioOptionConfig> pairs, string groupName)
        {

            LayoutGroup root = new LayoutGroup()
            {
                Header = groupName + " 参数设置",
                View = LayoutGroupView.GroupBox,
                Orientation = Orientation.Vertical,
            };
            foreach (var item in TemDeployOptions)
            {
                var options = DbFactorSetting.Instance.FeeTemDeploy.Where(m => m.PID == item.ID).ToList();

                // pairs must hold every row's ID, otherwise the Dictionary indexer throws
                // KeyNotFoundException; Delayed posting commits the value only after the edit is
                // finished.
                ComboBoxEdit combox = new ComboBoxEdit()
                {
                    ItemsSource = options,
                    DisplayMember = "Name",
                    ValueMember = "ID",
                    EditValue = pairs[item.ID].ItemID,
                    EditValuePostMode = PostMode.Delayed,
                };

                LayoutItem layoutItem = new LayoutItem()
                {
                    Label = item.Name,
                    LabelTemplate = TipContent(item.Remark),
                    Content = combox
                };

                combox.EditValueChanging += (s, e) =>
                {
                };

                // The command is given by name, so whatever DataContext the panel receives must
                // expose a ChangeOptionCommand.
                EventCommand.EventToCommand(combox, nameof(combox.EditValueChanged), "ChangeOptionCommand");

                root.Children.Add(layoutItem);

            }


            // Only the group named 人工 gets an extra button that opens the manual area search.
            if (groupName == "人工")
            {
                System.Windows.Controls.Button button = new Button()
                {
                    Content = "打开"
                };

                button.Click += (s, e) =>
                {
                    Components.Manual.ManualManPageViewModel.SeachManualArea();
                };


                LayoutItem layoutItem2 = new LayoutItem()
                {
                    Label = "地区类别划分索引",
                    Content = button
                };

                root.Children.Add(layoutItem2);

            }


            return root;



        }
        /// <summary>
        /// Wraps the tip in a template whose visual tree is an IocLayoutItemLabel carrying it as
        /// TipText; Seal makes the template read-only so it can be shared.
        /// </summary>
        public static DataTemplate TipContent(string tip)
        {

            FrameworkElementFactory factory = new FrameworkElementFactory(typeof(IocLayoutItemLabel));

            factory.SetValue(IocLayoutItemLabel.TipTextProperty, tip);
            DataTemplate dataTemplate = new DataTemplate()
            {
                VisualTree = factory,

            };

            dataTemplate.Seal();
            return dataTemplate;
        }



    }
}
