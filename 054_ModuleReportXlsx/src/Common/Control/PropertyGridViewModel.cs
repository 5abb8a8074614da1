/*
 * Drives a property grid over a report's PropertyBag and persists edits back into the report body.
 * Binding loads the bag and hides its non-browsable keys; ResetBind then rebuilds value views,
 * rebinds the grid and, by default, writes the bag into IEReport.ReportBody, so Binding must come
 * first. Toolbar commands are wired when CombinComplete fires, while grid handlers give Delete,
 * Ctrl+C, Ctrl+V and Ctrl+double-click their actions. Creating, pasting and editing entries all go
 * through ShowCreateWindow, whose apply step adds or overwrites by name and then rebinds.
 */
using ZALRIZA.AppBase.Model;
using DevExpress.Xpf.PropertyGrid;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Unity;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Component.Excel;
using AlriVik.Frame;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture;
using AlriVik.Common;
using AlriVik.Frame.Common;
using System.ComponentModel.DataAnnotations;
using Myvue = System.Windows.FrameworkElement;
using Newtonsoft.Json;

namespace Module.ReportXlsx.Common.Control
{
    public class PropertyGridViewModel : AViewModel
    {
        BaseShell _baseShell;
        private Myvue _View;

        /// <summary>
        /// The selected row's property path, used as the key into PropBag; null or empty when
        /// nothing is selected.
        /// </summary>
        public string SelectPK
        {
            get
            {
                return PGridControl.SelectedPropertyPath;
            }
        }

        public object SelectItem
        {
            get { return PropBag.Get(SelectPK); }
        }

        private PropertyGridToolBar bar { get { return ToolBar as PropertyGridToolBar; } }
        /// <summary>
        /// Created on first access. PGridControl reads through this property, so the constructor's
        /// first use of PGridControl builds the view.
        /// </summary>
        public override Myvue View
        {
            get
            {
                return _View ?? (_View = new PropertyGrid());
            }
        }

        public PropertyBag PropBag { get; set; }

        public DevExpress.Xpf.PropertyGrid.PropertyGridControl PGridControl
        {
            get
            {
                return (View as PropertyGrid).propertyGrid;
            }
        }

        EReport iEReport;
        public EReport IEReport
        {
            get
            {
                return iEReport;
            }
            set
            {
                this.SetProperty(ref iEReport, value);
            }
        }
        /// <summary>
        /// Type names let a pasted object be rebuilt as its concrete type, and reference loops are
        /// dropped rather than making serialization throw.
        /// </summary>
        JsonSerializerSettings setting = new JsonSerializerSettings()
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            TypeNameHandling = TypeNameHandling.Objects
        };
        public PropertyGridViewModel(IUnityContainer Container) : base(Container)
        {
            _baseShell = Container.Resolve<BaseShell>();
            this.PGridControl.PropertyDefinitionTemplateSelector = new PropertyDefinitionTemplateSelector();
            this.PGridControl.ShowProperties = ShowPropertiesMode.Categorized;
            this.PGridControl.ExpandCategoriesWhenSelectedObjectChanged = true;
            this.PGridControl.CustomExpand += (s, e) =>
            {
                if (e.IsInitializing)
                {
                    e.IsExpanded = true;
                }
            };
            // Only the left Ctrl key is checked, so right Ctrl with C or V does nothing. Delete
            // runs bar's remove command, which is assigned in CombinComplete.
            this.PGridControl.PreviewKeyDown += (s, e) =>
                {
                    if (e.Key == Key.Delete)
                    {
                        bar.UIRemoveCommand.Execute();
                    }
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.C)
                    {
                        MMF.Push(SelectItem,setting,false);
                    }
                    // Paste expects a PropertyMeta. A null result ends the handler; otherwise the
                    // object opens in the create window, where Apply adds it under its Name.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.V)
                    {
                        var t = MMF.Pull<PropertyMeta>(setting);
                        if (t == null)
                        {
                            return;
                        }
                        ShowCreateWindow(t, "粘贴新建");
                    }
                };

            this.PGridControl.MouseDoubleClick += (s, e) =>
            {
                // Acts only with a selected item and left Ctrl held. Applying the opened item
                // under its unchanged name raises the overwrite prompt, because that key already
                // exists.
                if (SelectItem == null || !Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    return;
                }

                ShowCreateWindow(SelectItem as PropertyMetaBase, "查看/修改");
            };
            this.CombinComplete += (s, e) =>
            {
                // bar is ToolBar cast as PropertyGridToolBar, so these assignments need that
                // toolbar type.
                bar.UICreateCommand = new DelegateCommand(() =>
                {
                    PropertyMeta p = new PropertyMeta()
                    {
                        Value = new PropertyValueFormat(""),
                        Name = "新建",
                        Category = "我的设置",
                        Description = "是这一个关于？的设置",
                        Flag = PropertFlag.Filter
                    };
                    ShowCreateWindow(p, "新建");

                });
                bar.UIRemoveCommand = new DelegateCommand(() =>
                {
                    // Removal needs a selected path that exists in PropBag and a Yes to the
                    // confirmation; the bag is then updated, rebound and saved.
                    if (string.IsNullOrEmpty(SelectPK))
                    {
                        return;
                    }
                    if (PropBag.ContainsKey(SelectPK))
                    {
                        if (Messagebox.MessageShow("你确认要删除吗？", MessageBoxImage.Question) != MessageBoxResult.Yes)
                        {
                            return;
                        };
                        PropBag.Remove(SelectPK);
                        PropBag.UpdateBrowsableProperty(SelectPK);
                        ResetBind();
                    }

                });
                bar.UIRefreshCommand = new DelegateCommand(() =>
                {
                    ResetBind();
                });
                // These toolbar commands gate CanExecute on GlobalConsts.LoginAdmin through their
                // second delegate.
                bar.ResetOptions = new DelegateCommand(() =>
                {
                    // Replaces the bag with the report's initial properties and clears the
                    // developer-options flag before rebinding and saving.
                    PropBag = iEReport?.InitProperties();
                    bar.ShowDevelopOptions = false;
                    ResetBind();
                }, () => GlobalConsts.LoginAdmin);
                bar.DevelopOptions = new DelegateCommand(() =>
                {
                    // Shows or hides the NoBrowsableKey entries to match the toolbar flag;
                    // ResetBind(false) refreshes without writing to the report.
                    PIsBrowsable(bar.ShowDevelopOptions);
                    ResetBind(false);
                }, () => GlobalConsts.LoginAdmin);

                bar.Factor_ProjectXCommand = new DelegateCommand(() =>
                {
                    PropBag.AttachProjectX(ReportTypeEnum.CustomReport);
                    ResetBind();
                }, () =>GlobalConsts.LoginAdmin);
                bar.Factor_AttachDataSourceNameCommand = new DelegateCommand(() =>
                {
                    PropBag.AttachDataSourceName(SourceItem.None);
                    ResetBind();
                }, () => GlobalConsts.LoginAdmin);
            };
        }

        /// <summary>
        /// SelectedObject and PropertyDefinitionsSource are cleared before being reassigned, which
        /// forces a rebind even when PropBag is the same instance: setting a dependency property to
        /// its current value raises no change. With savedb true the bag is written into
        /// IEReport.ReportBody, so IEReport must already be set.
        /// </summary>
        public void ResetBind(bool savedb = true)
        {
            OptionsUI();
            this.PGridControl.SelectedObject = null;
            this.PGridControl.PropertyDefinitionsSource = null;
            this.PGridControl.SelectedObject = PropBag;
            this.PGridControl.PropertyDefinitionsSource = PropBag;
            if (savedb)
            {
                IEReport.ReportBody.SetPropBag<PropertyBag>(PropBag);
            }

        }

        private void OptionsUI()
        {
            // Only browsable entries whose Value is a PropertyValueFormat get a rebuilt ValueView.
            foreach (var item in PropBag.Where(m => m.Value.IsBrowsable && m.Value.Value is PropertyValueFormat).Select(m => m.Value))
            {
                item.ValueView = PropertyValueFormatPage.ShowItemSettingWindow2(Container, PropBag, item.Type, item, IEReport);
            }
        }

        /// <summary>
        /// Loads state without touching the grid; call ResetBind afterwards to display it. Keys in
        /// NoBrowsableKey start hidden.
        /// </summary>
        public void Binding(EReport iReport)
        {
            IEReport = iReport;
            PropBag = iReport.ReportBody.PropBag<PropertyBag>(); ;
            PIsBrowsable(false);
        }
        void PIsBrowsable(bool b)
        {
            // Keys missing from the bag are skipped.
            PropBag.NoBrowsableKey
              .ForEach(m =>
              {
                  var pr = PropBag.Get(m);
                  if (pr == null) { return; }
                  pr.IsBrowsable = b;
              });
        }

        /// <summary>
        /// Items are KeyValuePair&lt;string, PropertyMetaBase&gt; entries of the bag. The template
        /// is the resource that TryFindResource finds from the container upward, or null if no
        /// resource has the chosen key.
        /// </summary>
        public class PropertyDefinitionTemplateSelector : DataTemplateSelector
        {
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                var property = (KeyValuePair<string, PropertyMetaBase>)item;
                var element = (Myvue)container;
                var k = DataTemplateAdper(property);

                return element.TryFindResource(k) as DataTemplate;
            }
        }
        /// <summary>
        /// Checks in order: a PropertyValueFormat value, then a PropertyMetaDrowDown entry, then
        /// the SourceFilters key, and otherwise falls back to the default key. Example: a
        /// PropertyMetaDrowDown whose Value is a PropertyValueFormat gets the PropertyValueFormat
        /// template.
        /// </summary>
        public static string DataTemplateAdper(KeyValuePair<string, PropertyMetaBase> property)
        {
            if (property.Value?.Value is PropertyValueFormat)
            {
                return nameof(PropertyValueFormat);
            }
            if (property.Value is PropertyMetaDrowDown)
            {
                return "过滤";
            }
            if (property.Key == "SourceFilters")
            {
                return "SourceFilters";
            }
            return "PropertyTemplate";
        }

        /// <summary>
        /// Opens a modal, non-resizable 600 by 550 editor over data and returns the panel's
        /// DialogResult once the window closes.
        /// </summary>
        public bool? ShowCreateWindow(PropertyMetaBase data, string title)
        {
            string key = data.Name;
            var item = new PropertyItem();
            item.DataContext = data;
            EditPanel ep = new EditPanel(item);
            ep.Caption = title;
            ep.CreateRCmd("应用", dia =>
            {
                // An empty Name blocks Apply with an error and leaves the window open.
                if (string.IsNullOrEmpty(data.Name))
                {
                    Messagebox.MessageShow("名称不能为空", MessageBoxImage.Error);
                    return;
                }

                // An existing key goes through MessageYesAction with an overwrite prompt, and the
                // add, rebind and close happen inside its callback.
                if (PropBag.ContainsKey(data.Name))
                {

                    Messagebox.MessageYesAction($"{data.Name}已经存在，继续应用将覆盖现有设置，是否继续？", () =>
                    {
                        PropBag.AddObjeProperty(data.Name, data);
                        ResetBind();
                        dia.Close();
                    });
                }
                else
                {
                    PropBag.AddObjeProperty(data.Name, data);
                    ResetBind();
                    dia.Close();
                }
            });
            ep.CreateRCmd("关闭", dia =>
            {
                dia.Close();
            });

            var win = ep.ToForm(600, 550, ResizeMode.NoResize);
            win.ShowDialog();
            return ep.DialogResult;
        }
    }
}
