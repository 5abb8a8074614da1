/*
 * Shows the conversion rules (AssortConvert) for the assortment focused in VmMain, displays each
 * rule's replacement material through unbound columns, and marks a missing replacement in red.
 * ComponentInit wires the formatting, a refresh on focus change and the editor guards.
 * InitForAssort filters rows to the focused assortment, and on each cell edit it runs the
 * project's AssortConvertManager over the detail rows and refreshes both main frames. Static
 * helpers save and read templates as indented JSON, and OpenTemplateManager shows a separate
 * instance of this frame in a dialog to pick and apply a template.
 */
namespace Module.JalleRix.Components.Assort
{
    using AutoMapper;
    using System.Collections.Generic;
    using System.Linq;
    using ZALRIZA.AppBase.DataView;
    using ZALRIZA.AppBase.Model.WandH;
    using Common;
    using AlriVik.Frame;
    using AlriVik.Frame.GridTable;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Core.ConditionalFormatting;
    using System.Windows.Media;
    using AlriVik.Frame.Common;
    using System.Linq.Expressions;
    using ZALRIZA.AppBase.DbCore;
    using AlriVik.Frame.Controls;
    using System.IO;
    using Newtonsoft.Json;
    using System.Windows.Forms;
    using System.Windows;
    using AlriVik.Frame.EditForm;
    using Unity;

    public class FrameAssortConvert : ZALRIZA.AppBase.DataView.FrameGridViewModel<AssortConvert>
    {
        public AssortMainPageViewModel VmMain { set; get; }

        /// <summary>
        /// Read on each access, so it follows the current focus in VmMain.FrameAssort.
        /// </summary>
        public ProjAssort ProjAssort
        {
            get
            {
                return  VmMain.FrameAssort.FocusedValue;
            }
        }

        public IEnumerable<RcjMaterial> Materials { get; set; }

        public DbProject dbProject
        {
            get
            {
                return base.dbProject as DbProject;
            }
        }

        /// <summary>
        /// Unwraps each RollbackItem row of DataSource to its AssortConvert.
        /// </summary>
        public IEnumerable<AssortConvert> SourceMap
        {
            get
            {
                return DataSource.Cast<RollbackItem>().Select(m => m.ItemValue<AssortConvert>());
            }
        }

        public FrameAssortConvert(AssortMainPageViewModel VmMain) : base(VmUnity.Instance.AssortConvertData)
        {
            this.VmMain = VmMain;
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            Materials = dbCache.Items<RcjMaterial>().Where(m => !string.IsNullOrEmpty(m.Name) && (m.Name.Contains("石") || m.Name.Contains("砂") || m.Name.Contains("卵") || m.Name.Contains("水")));
            this.GridControl.CustomUnboundColumnData += Grid_CustomUnboundColumnData;

            // Colours only the ReplaceMaterialID cell red, not the row, when that value is null or
            // empty.
            var condition = new GridFormatCondition("没有替换项")     //添加格式
            {
                Expression = "IsNullOrEmpty([ReplaceMaterialID])",
                FieldName = "ReplaceMaterialID",
                Format = new Format()
                {
                    Background = Brushes.Red
                },
                ApplyToRow = false,
                IsEnabled = true,
                ValueRule = ConditionRule.Expression
            };
            GridFormatCondition.Add(GridControl, condition);

            // Refreshing on every focus change makes the item filter set in InitForAssort run
            // again against the newly focused ProjAssort.
            VmMain.FrameAssort.Subscribe(() => VmMain.FrameAssort.FocusedRow, (e) =>
            {
                DataSource.Refresh();
            });

            TableViewEx.CellValueChanging += (s, e) =>
            {
                var _Convert = (e.Row as RollbackItem).ItemValue<AssortConvert>();
                // Checked acts as one choice per Group: ticking a row clears Checked on every
                // other row with the same Group and a different ID. For example, with rows A and B
                // in group 1 and A checked, checking B sets A to false.
                if (e.Column.FieldName == "Checked")
                {
                    SourceMap.Where(m => m.Group == _Convert.Group && m.ID != _Convert.ID).ToList().ForEach(m =>
                    {
                        m.Checked = false;
                    });
                }
            };

            TableViewEx.ShowingEditor += (s, e) =>
            {
                var _Convert = (e.Row as RollbackItem).ItemValue<AssortConvert>();
                // A rule can be checked only after its replacement material is set; otherwise the
                // editor is cancelled with a warning that names the To value.
                if (e.Column.FieldName == "Checked" && string.IsNullOrEmpty(_Convert.ReplaceMaterialID))
                {
                    Messagebox.MessageShow("请先设置用来换算的" + _Convert.To, MessageBoxImage.Warning);
                    e.Cancel = true;
                }
            };
        }

        public void ReloadSource()
        {
            // Clearing the buffer first means the grid ends up with exactly the cache's current
            // AssortConvert items.
            var mDataView = DataView as GridDataCore<AssortConvert>;
            mDataView.DataBuffer.Clear();

            var tss = dbCache.Items<AssortConvert>();
            mDataView.LoadBuffer(tss);
        }

        public void InitForAssort()
        {
            // Shows only rules whose ASS_Assort_ID equals the focused assortment's ID; with
            // nothing focused, the comparison is against null.
            DataSource.SetItemFilter<AssortConvert>((m) =>
            {
                return m.ASS_Assort_ID == ProjAssort?.ID;
            });

            TableViewEx.ShowingEditor += (s, e) =>
            {
                var _Convert = (e.Row as RollbackItem).ItemValue<AssortConvert>();
                // Checking is also refused while the detail frame has no rows to convert.
                if (e.Column.FieldName == "Checked" && VmMain.FrameAssortDetail.DataSource.Count() == 0)
                {
                    Messagebox.MessageShow("左侧列表中没有需要换算的" + _Convert.From, MessageBoxImage.Warning);
                    e.Cancel = true;
                }
            };

            TableViewEx.CellValueChanged += (s, e) =>
            {
                // Each committed cell change reruns the conversion for the focused assortment,
                // using its current detail rows and this rule, then refreshes both frames so the
                // converted values show.
                var _AssortConvert = (e.Row as RollbackItem).ItemValue<AssortConvert>();
                var _Scource = VmMain.FrameAssortDetail.DataSource.Cast<RollbackItem>().Select(m => m.ItemValue<ProjAssortDetail>());

                dbProject.AssortConvertManager.Convert(ProjAssort, _Scource, _AssortConvert);
                VmMain.FrameAssort.Refresh();
                VmMain.FrameAssortDetail.Refresh();
            };
        }

        private void Grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // Each unbound cell maps its list index to a row handle, unwraps the row and looks up
            // the replacement material by ID; with no material found, the cell gets no value.
            int RowHandle = GridControl.GetRowHandleByListIndex(e.ListSourceRowIndex);
            AssortConvert Convert = (GridControl.GetRow(RowHandle) as RollbackItem).ItemValue<AssortConvert>();
            RcjMaterial replaceMaterial = dbProject.dbCache.Item<RcjMaterial>(Convert.ReplaceMaterialID);
            if (replaceMaterial == null)
            {
                return;
            }
            // Only reads are handled, so editing RName, RUnit or RPrice has no effect here.
            if (e.IsGetData)
            {
                switch (e.Column.FieldName)
                {
                    case "RName":
                        {
                            e.Value = replaceMaterial.Name;
                            break;
                        }
                    case "RUnit":
                        {
                            e.Value = replaceMaterial.Unit;
                            break;
                        }
                    case "RPrice":
                        {
                            e.Value = replaceMaterial.Price;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 保存换算模板
        /// </summary>
        /// <param name="jsdata"></param>
        /// <param name="path"></param>
        public static void Save(object jsdata, string path)
        {
            string txt = JsonConvert.SerializeObject(jsdata, Formatting.Indented);
            // An existing file at path is overwritten.
            File.WriteAllText(path, txt);
        }

        /// <summary>
        /// 读取换算模板
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static IEnumerable<T> Read<T>(string path)
        {
            string text = File.ReadAllText(path);
            // The file must hold a JSON array whose elements match T.
            return JsonConvert.DeserializeObject<IEnumerable<T>>(text);
        }

        public void ExportTemplate()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "模板文件|*.ass;*.ass";
            // Nothing is written when the dialog is not confirmed with OK.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Save(this.DataSource, dialog.FileName);
            Messagebox.MessageShow("导出成功", MessageBoxImage.Information);
        }

        public static void OpenTemplateManager(IUnityContainer Container, AssortMainPageViewModel am)
        {
            ToolBarAssortConvertTemplateManager _bar;
            // A separate frame instance carrying the template-manager toolbar. ShowDialog blocks
            // inside the using block, so the instance is disposed only after the dialog closes.
            using (var vm = new FrameAssortConvert(am).UseComponent(new ToolBarAssortConvertTemplateManager(Container)) as FrameAssortConvert)
            {
                _bar = vm.GetComponent<ToolBarAssortConvertTemplateManager>();

                vm.DataSource.SetItemFilter<AssortConvert>((m) =>
                {
                    // Lists template rows only: those with the toolbar's selected TemplateID and
                    // no assortment ID.
                    return m.TemplateID == _bar.SelectTemplate && string.IsNullOrEmpty(m.ASS_Assort_ID);
                });

                EditPanel ep = new EditPanel(vm.Content);
                ep.Caption = "设置模板";
                // Both apply commands store the selected template in the project config and reload
                // the main page's conversion grid; this one first regenerates the conversions for
                // every assortment.
                ep.CreateRCmd("应用并替换所有模板", (dia) =>
                {
                    vm.dbProject.PConfig.AssortConvertTemplate = _bar.SelectTemplate;
                    vm.dbProject.AssortConvertManager.GenForAssortAll();
                    am.VmAssortConvert.ReloadSource();
                    dia.Close();
                });
                ep.CreateRCmd("应用", (dia) =>
                {
                    vm.dbProject.PConfig.AssortConvertTemplate = _bar.SelectTemplate;
                    am.VmAssortConvert.ReloadSource();
                    dia.Close();
                });
                ep.CreateRCmd("关闭", (dia) =>
                {
                    dia.Close();
                });
                ep.ToForm(500, 1000, ResizeMode.NoResize, WindowStartupLocation.CenterScreen).ShowDialog();
            }
        }

    }
}
