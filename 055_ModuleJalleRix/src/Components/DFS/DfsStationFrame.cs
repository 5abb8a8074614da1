/*
 * Edits the generating stations of one kind (electric, wind or water), their numeric parameters
 * and the machines attached to them. The constructor builds the editor layout once. It has one
 * spin editor for every cached DfsParameter of that kind, and each editor is stored in DicSpinEdit
 * under the parameter's Name. Pressing Enter in an editor, or leaving it, writes the value to the
 * focused station's cached parameter, keeps the two electric percentages summing to 100 and
 * recalculates the station. OpenChroseRcj lets the user pick machines, rejects picks that consume
 * the station's own energy and creates the rest through the child MachineFrame.
 */
using AlriVik.Infrastucture;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using AlriVik.Frame;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Chrose;
using static Module.JalleRix.Components.Chrose.PageParama;
using Module.JalleRix.Components.Universal.FlyoutConter;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.Module;
using AlriVik.Infrastucture.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using AlriVik.Frame.Controls;
using ZALRIZA.App.Resource;
using System.Windows.Controls;

namespace Module.JalleRix.Components.DFS
{
    public partial class DfsStationFrame : FrameGridViewModel<DfsStation>
    {
        /// <summary>
        /// 数据源和相应的实体对象
        /// </summary>
        public DbProject dbProject => DataView.DbBase as DbProject;
        /// <summary>
        /// Backing field for ViewParameter; CreateUI() builds the layout only while this is still
        /// null, so the editors are created at most once per frame.
        /// </summary>
        private FrameworkElement _ViewParameter;
        public MMMSA DSFType { get; set; }
        public FrameworkElement ViewParameter { get => _ViewParameter; set => SetProperty(ref _ViewParameter, value); }
        private ToolBarStation _ToolBar => base.ToolBar as ToolBarStation;
        /// <summary>
        /// Maps each DfsParameter.Name to its editor. Entries are added with Dictionary.Add, so two
        /// parameters of the same kind sharing a Name throw an ArgumentException.
        /// </summary>
        public Dictionary<string, SpinEdit> DicSpinEdit = new Dictionary<string, DevExpress.Xpf.Editors.SpinEdit>();
        /// <summary>
        /// CreateUI runs after the base constructor, so it relies on DataView and its cache already
        /// being set up by base(gridData).
        /// </summary>
        public DfsStationFrame(MMMSA DSFType, DbDataCore gridData)
            : base(gridData)
        {
            this.DSFType = DSFType;

            CreateUI();

            this.SetFocused();
        }

        public DfsMachineFrame MachineFrame { get; set; }

        public void CreateUI()
        {
            // Only the three handled kinds get a layout; for any other DSFType, ViewParameter
            // stays null and DicSpinEdit stays empty.
            switch (DSFType)
            {
                case MMMSA.Electric:
                    ViewParameter = _ViewParameter ?? (_ViewParameter = CreateUI(MMMSA.Electric));
                    break;
                case MMMSA.Wind:
                    ViewParameter = _ViewParameter ?? (_ViewParameter = CreateUI(MMMSA.Wind));
                    break;
                case MMMSA.Water:
                    ViewParameter = _ViewParameter ?? (_ViewParameter = CreateUI(MMMSA.Water));
                    break;
            }
        }

        /// <summary>
        /// Returns a DataLayoutControl, which is a LayoutGroup, holding one group box per parameter
        /// group, and hooks every editor in DicSpinEdit to EditValue.
        /// </summary>
        public LayoutGroup CreateUI(MMMSA type)
        {
            var Dlc = new DevExpress.Xpf.LayoutControl.DataLayoutControl
            {
                AutoGenerateItems = false,
                Padding = new Thickness(0)
            };
            // Builds the editor for one parameter: value d, the parameter object as Tag (EditValue
            // reads its ID), delayed posting, and a step size taken from a decimal number written
            // in the display name.
            Func<decimal, DfsParameter, SpinEdit> newSp = (d, o) =>
           {
               var regex = @"\d+\.[0-9]{1,3}";
               var sp = FieldAttributeExtesions.NewSpinEdit;
               sp.EditValue = d;
               sp.Tag = o;
               sp.EditValuePostMode = DevExpress.Xpf.Editors.PostMode.Delayed;
               if (Regex.IsMatch(o.DisplayName, regex))
               {
                   // When the name holds several numbers the longest match wins; OrderBy is
                   // stable, so among equal lengths the last one in the name is taken.
                   var match = (from Match m in Regex.Matches(o.DisplayName, regex) orderby m.Value.Length select m).Last();
                   // Counts the digits after the point: for the match "0.05" the substring ".05"
                   // has length 3, which gives 2 and an Increment of 0.01. A name with no match
                   // keeps the editor's increment as created.
                   switch (match.Value.Substring(match.Value.IndexOf(".")).Length - 1)
                   {
                       case 0:
                           sp.Increment = 1;
                           break;
                       case 1:
                           sp.Increment = 0.1m;
                           break;
                       case 2:
                           sp.Increment = 0.01m;
                           break;
                       case 3:
                           sp.Increment = 0.001m;
                           break;
                       case 4:
                           sp.Increment = 0.0001m;
                           break;
                       default:
                           sp.Increment = 1;
                           break;
                   }
               }

               return sp;
           };
            if (type == MMMSA.Electric)
            {
                // Electric parameters are split by whether Name contains "电_D". True goes to the
                // group headed "电网供电参数设置" and false to "机械发电参数设置".
                var groupPower = (from m in DataView.dbCache.Items<DfsParameter>(m => m.Type == type).GroupBy(m => m.Name.Contains("电_D"))
                                  .ToDictionary(m => m.Key ? "电网供电" : "机械发电", m1 => m1.ToList())
                                  select new LayoutGroup
                                  {
                                      Header = m.Key + "参数设置",
                                      View = LayoutGroupView.GroupBox,
                                      Orientation = Orientation.Vertical
                                  }
                    .Do(g => m.Value
                    .Select(item => new LayoutItem() { Tag = item.Name, Label = item.DisplayName, Content = newSp(item.Value, item) })
                    .ToList().ForEach(li =>
                    {
                        g.Children.Add(li);
                        // The LayoutItem Tag holds the parameter Name, which is the key later used
                        // by EditValue and by the focused-row handler.
                        DicSpinEdit.Add(li.Tag.ToString(), li.Content as SpinEdit);
                    })));
                foreach (var group in groupPower)
                {
                    Dlc.Children.Add(group);
                }
            }
            else
            {
                // Wind and water parameters all go into a single group box.
                var current = DataView.dbCache.Items<DfsParameter>(m => m.Type == type);
                var group =
                    new LayoutGroup
                    {
                        Header = "参数设置",
                        View = LayoutGroupView.GroupBox,
                        Orientation = Orientation.Vertical
                    }
                    .Do(g => current
                    .Select(item => new LayoutItem() { Tag = item.Name, Label = item.DisplayName, Content = newSp(item.Value, item) })
                    .ToList().ForEach(m =>
                    {
                        g.Children.Add(m);
                        DicSpinEdit.Add(m.Tag.ToString(), m.Content as SpinEdit);
                    }));
                Dlc.Children.Add(group);
            }
            // Both Enter and losing focus commit. After Enter the cache already matches, so the
            // LostFocus that follows returns early in EditValue.
            foreach (var edit in from m in DicSpinEdit select m.Value)
            {
                edit.PreviewKeyDown += (s, e) =>
                {
                    if (e.Key == Key.Return)
                    {
                        EditValue(edit);
                    }
                };
                edit.LostFocus += (s, e) =>
                {
                    EditValue(edit);
                };
            }
            return Dlc;
        }

        /// <summary>
        /// 更新数值
        /// </summary>
        private void EditValue(SpinEdit edit)
        {
            // The Tag object is used only for its ID; the live parameter is fetched again from the
            // cache.
            if (edit.Tag != null)
            {
                var tem = DataView.dbCache.Item<DfsParameter>((edit.Tag as DfsParameter).ID);
                // If the parameter is missing or the value is unchanged, there is nothing to write
                // or recalculate.
                if (tem == null || tem.Value == edit.Value)
                {
                    return;
                }
                // An edit is applied only when the parameter belongs to the station focused in the
                // grid; otherwise it is dropped.
                if (tem.DFS_Station_ID != FocusedValue?.ID)
                {
                    //数据混乱导致无法更新  Station_ID 不存在
                    return;
                }
                // The new value is stored before the electric balancing and the recalculation, so
                // both of them see it.
                tem.Value = edit.Value;
                if (tem.Type == MMMSA.Electric)
                {
                    //判断如果供电跟发电之和不等于 则修改供电/发电数值
                    if (tem.Name == "电_D_供电百分比")
                    {
                        // Entering 30 for "电_D_供电百分比" sets "电_C_发电百分比" to 70, in its editor and in
                        // the cache. Both keys must exist in DicSpinEdit, or the indexer throws
                        // KeyNotFoundException.
                        var ti = DicSpinEdit["电_C_发电百分比"];
                        ti.Value = 100 - tem.Value;
                        DataView.dbCache.Item<DfsParameter>((ti.Tag as DfsParameter).ID).Value = ti.Value;
                    }
                    if (tem.Name == "电_C_发电百分比")
                    {
                        var ti = DicSpinEdit["电_D_供电百分比"];
                        ti.Value = 100 - tem.Value;
                        DataView.dbCache.Item<DfsParameter>((ti.Tag as DfsParameter).ID).Value = ti.Value;
                    }
                }
                // The owning station is reloaded by DFS_Station_ID and recalculated after every
                // accepted change.
                var dfs = DataView.dbCache.Item<DfsStation>(tem.DFS_Station_ID);
                //重新计算
                DbProjectUpdate.UpdateCalculateItem(dbProject, dfs);
            }
        }

        /// <summary>
        /// The selection is handled in the callback given to ChroseRcj.OpenChroseRcj. That callback
        /// uses MachineFrame, which ComponentInit sets.
        /// </summary>
        public void OpenChroseRcj(DfsStation dfs)
        {

            var ChroseRcj = VmUnityFactor.NewChroseRcj;
            try
            {
                var codeStr = "";
                // Narrows the chooser list by text in Name according to the station's kind.
                switch (dfs.Type)
                {
                    case MMMSA.Electric:
                        codeStr = "Contains([Name], '发电')";
                        break;
                    case MMMSA.Wind:
                        codeStr = "Contains([Name], '空')";
                        break;
                    case MMMSA.Water:
                        codeStr = "Contains([Name], '水泵')";
                        break;
                    default:
                        break;
                }
                ChroseRcj.OpenChroseRcj(MMMSA.RcjMachine, dia =>
                {
                    var ms = dbProject.Map<List<DfsMachine>>(ChroseRcj.ChroseData);
                    // For every picked machine, looks up its RcjMachineDetail rows (linked by
                    // DetailCode) and flags any whose Name is the station's own energy ("电", "风"
                    // or "水"). A single hit shows an error and adds none of the picks.
                    if (ms.SelectMany(m =>
                            DataView.dbCache.Items<RcjMachineDetail>(mm => mm.RCJ_Machine_ID == m.DetailCode))
                                .Select(m1 =>
                                {
                                    switch (dfs.Type)
                                    {
                                        case MMMSA.Electric:
                                            if (m1.Name == "电")
                                                return true;
                                            break;
                                        case MMMSA.Wind:
                                            if (m1.Name == "风")
                                                return true;
                                            break;
                                        case MMMSA.Water:
                                            if (m1.Name == "水")
                                                return true;
                                            break;
                                    }

                                    return false;
                                }).Any(m => m))
                    {
                        Messagebox.MessageShow($"您添加的机械使用了[{dfs.Type.GetEnumDescription()}]，请选择正确的发{dfs.Type.GetEnumDescription()}机械", System.Windows.MessageBoxImage.Error);
                        return;
                    }
                    // Each machine is tied to the station by DFS_Station_ID before it is created
                    // as a RollbackItem in the child data view. All of them are then saved in one
                    // CRUD.Creates call.
                    List<RollbackItem>
                        temp = ms.Select(m =>
                        {
                            m.DFS_Station_ID = dfs.ID;
                            return MachineFrame.DataView.CreateItem(m) as RollbackItem;
                        }).ToList();
                    MachineFrame.CRUD.Creates(temp);
                    //修改总价
                    DbProjectUpdate.UpdateCalculateItem(dbProject, dfs);
                    return;
                }, new Chrose.PageParama.FilterData { ExpressionStr = codeStr });
            }
            finally
            {
                // Disposed in finally, so the chooser is released even when opening it throws.
                ChroseRcj?.Dispose();
            }



        }
    }
}
