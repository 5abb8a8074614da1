/*
 * Shows and edits the rows of an adapter's dynamic tables in a DevExpress grid page. AdperDataView
 * lists each Dynamic MapTable in a side grid. Choosing one binds the main grid to the ExpandXNode
 * whose XML node name matches that table. When a Value cell starts editing, its editor is chosen
 * from the row's field enums or data type. ShowDialog opens the page in a fixed-size window whose
 * export commands push the edited values back into every node before running the caller's
 * callback. Nodes must be added with AppendTableItem before their table can be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using Module.JalleRix.Common.EdiAdper;
using ZALRIZA.EBidding;
using ZALRIZA.AppBase.Component.EdiAdper;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Common.EdiAdper.Pages
{
    /// <summary>
    /// DataViewPage.xaml 的交互逻辑
    /// </summary>
    public partial class DataViewPage : UserControl
    {

        public DataViewPage()
        {
            InitializeComponent();
            var dev = _Grid.View;
        }
    }

    /// <summary>
    /// Wraps one shared DataViewPage and the adapter configuration it shows.
    /// </summary>
    public class AdperDataView
    {
        public ThirdDataAdper Adper { get; set; }

        /// <summary>
        /// Typed as object, but ShowTab and UseValues only read ExpandXNode entries, so any other
        /// item is ignored.
        /// </summary>
        public List<object> Tables { get; set; } = new List<object>();
        public List<MapTable> MapTables { get; set; } = new List<MapTable>();

        /// <summary>
        /// Created once per view; editFrom and every ShowDialog panel wrap this same page instance.
        /// </summary>
        public DataViewPage _dataPage = new DataViewPage();

        public AdperDataView(ThirdDataAdper Adper)
        {
            this.Adper = Adper;
            // Only Dynamic tables from the adapter config are listed, in the order of
            // Config.Values.
            MapTables = Adper.Config.Values.Where(m => m.TabelType == TableType.Dynamic).Select(m => m).ToList();
            _dataPage._GridTableList.ItemsSource = MapTables;
            _dataPage._GridTableList.ViewTable.AllowEditing = false;
            // Each selection change rebinds the main grid; a null or unmatched selection leaves
            // the old binding in place.
            _dataPage._GridTableList.CurrentItemChanged += (s, e) =>
            {
                ShowTab(_dataPage._GridTableList.CurrentItem as MapTable);
            };
            var vew = _dataPage._Grid.View as TableView;
            vew.AllowGrouping = true;
            // Hooked so the editor type is decided per row at edit time rather than once per
            // column.
            vew.ShowingEditor += View_ShowingEditor;

        }

        /// <summary>
        /// Built on first access and then reused.
        /// </summary>
        public EditPanel editFrom
        {
            get
            {
                return _editFrom ?? (_editFrom = new EditPanel(_dataPage));
            }
        }
        private EditPanel _editFrom;


        private void ShowTab(MapTable mt)
        {
            if(mt == null)
            {
                return;
            }
            // Matches on node name against TableName; the first match wins if several appended
            // nodes share a name.
            var tab = Tables.OfType<ExpandXNode>().FirstOrDefault(m => m.XmlNode.Name == mt.TableName);
            if (tab != null)
            {
                _dataPage._Grid.ItemsSource = tab.ProperySource;
            }
        }

        public void AppendTableItem(ExpandXNode node)
        {
            Tables.Add(node);
            // Always tries the first MapTable, not the one just added, so the grid shows the first
            // table once its node has arrived.
            ShowTab(MapTables.FirstOrDefault());
        }

        public void UseValues()
        {
            foreach (var item in Tables.OfType<ExpandXNode>())
            {
                // Writes each node's edited ProperySource values back into the node.
                item.UseProperySource();
            }
        }

        public void ShowDialog(Action @do)
        {
            // Each call builds a new panel around the shared page, separate from editFrom.
            var edit = new EditPanel(_dataPage);
            edit.CreateRCmd("导出", dia =>
            {
                UseValues();
                @do?.Invoke();
            });
            // Pushes values and closes the window before the callback runs.
            edit.CreateRCmd("导出并关闭", dia =>
            {
                UseValues();
                dia.Close();
                @do?.Invoke();
            });
            // Closes without UseValues, so edits stay only in the grid sources.
            edit.CreateRCmd("关闭", dia =>
            {
                dia.Close();
            });
            var show = edit.ToForm(800, 1500, ResizeMode.NoResize, WindowStartupLocation.CenterScreen);
            show.ShowDialog();
        }


        private void View_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // Only the Value column gets a per-row editor; other columns keep their settings.
            if (e.Column.FieldName == nameof(GridSouceItem.Value))
            {
                var row = e.Row as GridSouceItem;
                // Assumes the row's Tag holds the MapField that describes it.
                var item = row.Tag as MapField;
                if (!string.IsNullOrEmpty(item.Enus))
                {
                    // Comma-separated enums become combo items, for example "A,B,C" gives A, B and
                    // C.
                    var items = item.Enus.Split(',').ToList().Select(m => m.Split(',').Last());
                    // Replaces the settings of the whole column, so they always match the row that
                    // is being edited.
                    e.Column.EditSettings = new ComboBoxEditSettings()
                    {
                        ItemsSource = items
                    };
                }
                else
                {
                    // DataType is matched exactly and case-sensitively; any other value, or null,
                    // falls back to a plain text editor.
                    switch (row.DataType)
                    {
                        case "decimal":
                            e.Column.EditSettings = new SpinEditSettings()
                            {
                                Increment = 2,
                                AllowDefaultButton = false
                            };
                            break;
                        case "integer":
                            e.Column.EditSettings = new SpinEditSettings()
                            {
                                Increment = 0
                            };
                            break;
                        case "date":
                            e.Column.EditSettings = new DateEditSettings();
                            break;
                        case "text":
                            e.Column.EditSettings = new MemoEditSettings();
                            break;
                        default:
                            e.Column.EditSettings = new TextEditSettings();
                            break;
                    }
                }
            }
        }

        public class GridSouceItem
        {
            public string Table { get; set; }
            public string TableName { get; set; }
            public string Name { get; set; }
            public string FieldName { get; set; }
            public object Value { get; set; }
            public string Enus { get; set; }
            public object Tag { get; set; }
            public string DataType { get; set; }
            public string Remark { get; set; }
            public bool HasEnus => !string.IsNullOrEmpty(Enus);
            /// <summary>
            /// Empty when Enus is null or empty; otherwise its comma-separated parts, with no
            /// trimming.
            /// </summary>
            public IEnumerable<object> EnusItems
            {
                get
                {
                    if (!HasEnus)
                    {
                        return Enumerable.Empty<string>();
                    }
                    else
                    {
                        return Enus.Split(',').ToList();
                    }
                }
            }
        }
    }
}
