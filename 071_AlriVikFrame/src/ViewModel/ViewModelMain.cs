/*
 * Fills an Excel template in a DevExpress spreadsheet from an object's properties and supplies the
 * toolbar view models shown with it. ExcelViewModel loads a workbook with LoadDocument; setting
 * DataSource then writes into the active worksheet at once, so the template must be loaded first.
 * Plain properties replace "{Name}" placeholders, and collection properties expand a "[Name]"
 * template row once per item. ViewModelToolBar gathers bar items paired with their
 * ToolBarAttribute and builds from them the top bar, the bottom bar and a lookup by field name.
 * ViewModelToolBarTimeSpan adds a start and end date.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Spreadsheet;
using MahApps.Metro.IconPacks;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Frame.Controls;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using Unity;
using AlriVik.Infrastucture.Interface;
using AlriVik.Resource;
using AlriVik.Common.Extensions;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Bars;
using AlriVik.Infrastucture;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// DevExpress SpreadSheetView
    /// </summary>
    public class ExcelViewModel : AViewModel
    {
        #region Field

        /// <summary>
        /// Created lazily by Spreadsheet; View and Spreadsheet both read and write this one
        /// control.
        /// </summary>
        protected SpreadsheetControl _SpreadsheetControl;
        private string _SelectSource;
        private object _DataSource;

        #endregion

        #region Constructor
        public ExcelViewModel(IUnityContainer Container) : base(Container)
        {

        }
        #endregion

        #region Property

        public virtual SpreadsheetControl Spreadsheet
        {
            // The first read creates a default control, so callers never get null from this
            // getter.
            get => _SpreadsheetControl ?? (_SpreadsheetControl = new SpreadsheetControl() );
            set
            {
                // A null assignment is ignored, which also covers View being set to something that
                // is not a SpreadsheetControl.
                if (value == default) return;
                SetProperty(ref _SpreadsheetControl, value);
                // Keeps the base view in step with the spreadsheet, so the base class sees the
                // same control.
                base.View = value;
            }
        }

        public override FrameworkElement View
        {
            get => Spreadsheet;
            // The "as" cast yields null for other element types, and the Spreadsheet setter then
            // ignores it.
            set => Spreadsheet = value as SpreadsheetControl;
        }

        public override IVBar ToolBar { 
            get => base.ToolBar;
            set
            {
                // Rewires the given toolbar for a spreadsheet: refresh takes over whatever search
                // command it held before, search gets a new command, and print opens the
                // spreadsheet's own print dialog.
                base.ToolBar = (value as ViewModelToolBar).Do(bar =>
                {
                    bar.UIRefreshCommand = bar.UISearchCommand;
                    bar.UISearchCommand = new Prism.Commands.DelegateCommand(async () =>
                    {
                    });
                    bar.UIPrintCommand = new Prism.Commands.DelegateCommand(() =>
                    {
                        Spreadsheet.ShowPrintDialog();
                    });
                });
            }
        }

        #endregion

        #region Method

        public void LoadDocument(string fileName)
        {
            // Replaces the workbook in the control; this must happen before DataSource is set,
            // because DataSource searches the loaded sheet for placeholders.
            Spreadsheet.Document.LoadDocument(fileName);
        }

        public virtual void SaveAs()
        {
            // Offers only .xlsx and proposes a file name built from a fixed prefix and the current
            // time.
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = "Excel(*.xlsx)|*.xlsx",
                FileName = $@"{"文件"}{DateTime.Now.ToString("yyyy-MM-dd HH-ss-mm")}"
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Spreadsheet.Document.SaveDocument(saveFileDialog.FileName);
                // After saving, asks whether to open the file; on yes, the shell opens it with the
                // program registered for .xlsx.
                Messagebox.MessageYesNoAction("是否打开保存的文件", () => {
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);
                });
            }
        }

        #endregion

        public string SelectSource
        {
            get => _SelectSource;
            set
            {
                SetProperty(ref _SelectSource, value);
            }
        }

        public object DataSource
        {
            get => _DataSource;
            set
            {
                // Setting the value writes it into the sheet at once; setting it again writes into
                // the already filled sheet, not into a fresh template.
                _DataSource = value;
                SetValues();
            }
        }

        /// <summary>
        /// Reads every public property of DataSource by reflection and routes it by type: a string
        /// is not an ICollection, so it goes to SetSingelValue, while lists and arrays go to
        /// SetListValues.
        /// </summary>
        void SetValues()
        {
            // BeginUpdate and EndUpdate enclose all edits, so the control redraws once after every
            // row insert and cell write.
            Spreadsheet.BeginUpdate();
            var properties = DataSource.GetType().GetProperties();
            foreach (var property in properties)
            {
                var value = property.GetValue(DataSource);
                if (typeof(ICollection).IsAssignableFrom(property.PropertyType))
                {
                    var list = value as IEnumerable;
                    // A collection-typed property that holds null writes nothing here;
                    // RemoveTemplateRow below then drops its template row.
                    if (list != null)
                    {
                        SetListValues(property, list);
                    }
                }
                else
                {
                    SetSingelValue(property, value);
                }
            }
            // Each expanded list has removed its own template row; a template row still left (that
            // of a null list) is removed here.
            RemoveTemplateRow();
            Spreadsheet.EndUpdate();
        }
        public virtual void SetSingelValue(PropertyInfo property,object value)
        {
            // Finds every cell on the active sheet that contains "{Name}" for this property.
            var cells = Spreadsheet.ActiveWorksheet.Search("{" + property.Name + "}");
            if (cells!=null)
            {
                foreach (var cell in cells)
                {
                    // Splitting on the braces puts the placeholder name at index 1; e.g. "Total:
                    // {Sum} kg" gives ["Total: ", "Sum", " kg"], and with value 42 it becomes
                    // "Total: 42 kg". A null value leaves an empty string in its place.
                    string[] strArry = cell.Value.TextValue.Split(new char[] { '{', '}' });
                    strArry[1] = value?.ToString();
                    string strRes = "";
                    foreach (var str in strArry)
                    {
                        strRes += str;
                    }
                    cell.SetValue(strRes);
                }
            }
        }
        public virtual void SetListValues(PropertyInfo property, IEnumerable value)
        {
            var worksheet = Spreadsheet.ActiveWorksheet;
            foreach (var item in value)
            {
                // The first cell holding "[" marks the template row, so the sheet must contain
                // one. Example: the template is on row 5; the first item inserts at 5, pushing the
                // template to 6, and the next item finds row 6 and inserts there, so items keep
                // their order above the template.
                var index = worksheet.Search("[").FirstOrDefault().RowIndex; //"["所在的行数  
                worksheet.Rows[index].Insert();   //插入一行
                worksheet.Rows[index].CopyFrom(worksheet.Rows[index + 1]);   //用下一行的模板覆盖刚插入的行
                // Maps each property name of the item to its value; names are then looked up from
                // the template text.
                PropertyInfo[] properties = item.GetType().GetProperties();
                Dictionary<string, object> dic = new Dictionary<string, object>();
                foreach (PropertyInfo itemProperty in properties)
                {
                    string value_1 = itemProperty.Name;
                    dic.Add(value_1, itemProperty.GetValue(item));
                }
                // Columns are scanned only up to the last used column. A template cell without "["
                // names no property and keeps the text copied from the template.
                for (int i = 0; i <= worksheet.Columns.LastUsedIndex; i++)
                {
                    // Reads the template cell below the new row (index + 1), because the insert
                    // pushed the template down one row.
                    var dicKey = ValueChange(worksheet.Cells[index + 1, i].Value.TextValue); //获取写入的属性名  
                    if (!string.IsNullOrWhiteSpace(dicKey) && dic.ContainsKey(dicKey)) //属性名不为空且键存在于字典中
                    {
                        var val = dic[dicKey];
                        if (val is Enum)
                        {
                            // Enum values are written as their names, because SetValue gets the
                            // string and not the underlying number.
                            val = val.ToString(); //枚举转换  
                        }
                        worksheet.Cells[index, i].SetValue(val); //保存值  
                    }
                    else if (worksheet.Cells[index + 1, i].Value.ToString().Contains("["))
                    {
                        // A "[Name]" cell whose name the item lacks is cleared, so no template
                        // marker is left in the filled row.
                        worksheet.Cells[index, i].SetValue(""); //如果没有此属性  
                    }

                }
            }
            // The list's template row is removed once the list is expanded, so the next list
            // finds its own template row and not this one.
            RemoveTemplateRow();
        }

        /// <summary>
        /// Removes the first row still holding "[", the template row of the list being filled.
        /// </summary>
        void RemoveTemplateRow()
        {
            // Searches the whole active sheet, so with several lists the first remaining "[" row
            // must belong to the list being expanded.
            var worksheet = Spreadsheet.ActiveWorksheet;
            var templateCell = worksheet.Search("[").FirstOrDefault();
            if (templateCell != null)
            {
                worksheet.Rows.Remove(templateCell.RowIndex);
            }
        }

        /// <summary>
        /// Pulls the property name out of template text: "[Qty]" gives "Qty", and "x[Qty]y" also
        /// gives "Qty". Text without "[" gives an empty string; null or whitespace is returned
        /// unchanged.
        /// </summary>
        private string ValueChange(string str)
        {
            if (!string.IsNullOrWhiteSpace(str))
            {
                // Text without "[" holds no property name.
                if (!str.Contains("[")) return string.Empty;
                return str.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0].ToString();
            }
            return str;
        }

    }

    /// <summary> 表格视图工具条 </summary>
    [ToolBar(Operations.Create|Operations.Search)]
    public class ViewModelToolBar : AVToolBar
    {
        #region Field

        /// <summary>
        /// Every bar item with its attribute, built once in the constructor from the default and
        /// custom sets; Items, BottomBar and DicBarItemAttribute are all derived from this list.
        /// </summary>
        protected List<IBarItemfAttribute> _bars;

        #endregion 

        #region Constructor

        /// <summary> 表格视图工具条 </summary>
        public ViewModelToolBar(IUnityContainer Container) : base(Container)
        {
            _bars = ViewModelToolBarExtensions.CreateDefautl(this).Concat(ViewModelToolBarExtensions.CreateCustomize(this)).ToList();
            // Each bar item binds against this toolbar, so command and property bindings on the
            // items resolve to its members.
            _bars.ForEach(m => m.Bar.DataContext = this);
        }

        #endregion 

        #region Properties
        /// <summary> 组件初始化时给的参数（框架、数据视图与其它组件） </summary>
        public object[] _args { get; set; }

        /// <summary> 组件初始化：记下参数 </summary>
        public virtual void ComponentInit(params object[] args)
        {
            // Stores the arguments as given; nothing here reads or checks them.
            _args = args;
        }

        /// <summary>
        /// Items is built on first read and then cached, so later changes to _bars do not reach it.
        /// AttachItems keeps only top-level bars (empty Parent) whose AttachWho shares a flag with
        /// the request, and orders them by ODR. Equal ODR values, such as the three at 100.3, keep
        /// their order in _bars, because OrderBy is stable. Right-attached bars are set to right
        /// alignment as the query is enumerated.
        /// </summary>
        private ObservableCollection<IBarItem> items { get; set; }

        /// <summary> 菜单集合：附着于工具条、横向、竖向及Ribbon_ItemValue的，及附着于右侧的（排在工具条右端） </summary>
        public override ObservableCollection<IBarItem> Items => items ?? (items = new ObservableCollection<IBarItem>(AttachItems(AttachType.ToolBar | AttachType.Right | AttachType.Horizontal | AttachType.Vertical | AttachType.Ribbon_ItemValue)));

        /// <summary> 附着于who之一的顶层菜单，按ODR排序 </summary>
        private IEnumerable<BarItem> AttachItems(AttachType who) => _bars.Where(m => (m.ToolBarAttribute.AttachWho & who) != 0 && string.IsNullOrEmpty(m.ToolBarAttribute.Parent)).OrderBy(m => m.ToolBarAttribute.ODR)
            .Select(m => { if ((m.ToolBarAttribute.AttachWho & AttachType.Right) != 0) m.Bar.Alignment = BarItemAlignment.Right; return m.Bar; });

        private FrameworkElement bottomBar;

        /// <summary> 底部菜单栏：附着于底部的菜单，框架放在表格之下（没有这样的菜单时为null） </summary>
        public FrameworkElement BottomBar
        {
            // The bar is cached only when bottom items exist; while there are none, each read runs
            // the query again and returns null.
            get
            {
                if (bottomBar == null)
                {
                    var bottom = new ObservableCollection<IBarItem>(AttachItems(AttachType.Bottom));
                    if (bottom.Count > 0)
                        bottomBar = new ToolBarControl { AllowQuickCustomization = false, ItemsSource = bottom, DataContext = this, UseWholeRow = true };
                }
                return bottomBar;
            }
        }

        /// <summary> 字段菜单 </summary>
        public override Dictionary<string, IBarItemfAttribute> DicBarItemAttribute => _DicBarItemAttribute ?? (_DicBarItemAttribute = _bars.Where(m => !string.IsNullOrEmpty(m.ToolBarAttribute.FieldName)).ToDictionary(m => m.ToolBarAttribute.FieldName));

        /// <summary>
        /// Holds the top toolbar control. The Bar setter can replace it, and Hideiteme then works
        /// on the replacement.
        /// </summary>
        private FrameworkElement bar { get; set; }

        /// <summary> 菜单栏 </summary>
        public override FrameworkElement Bar
        {
            get
            {
                if (bar == null)
                {
                    bar = new ToolBarControl()
                    {
                        AllowQuickCustomization = false,
                        ItemsSource = Items,
                        DataContext = this,
                        UseWholeRow = true
                    };
                    // The caption is bound to Name on the DataContext, that is this toolbar, so a
                    // subclass setting Name, as ViewModelToolBarTimeSpan does, changes the
                    // caption.
                    bar.SetBinding(ToolBarControl.CaptionProperty, "Name");
                }
                return bar;
            }
            set => bar = value;
        }



        /// <summary> 搜索提示  </summary>
        public string SearchTip
        {
            get => searchTip;
            set => SetProperty(ref searchTip, value);
        }
        private string searchTip;

        /// <summary> 搜索内容  </summary>
        public string SearchText
        {
            get => searchText;
            set => SetProperty(ref searchText, value);
        }
        private string searchText;

        /// <summary> 搜索结果  </summary>
        public string SerachResText
        {
            get => serachResText;
            set => SetProperty(ref serachResText, value);
        }
        private string serachResText;

        /// <summary> 刷新菜单显示内容  </summary>
        public void Update()
        {
            // Only bars with a FieldName are refreshed, since DicBarItemAttribute is keyed by
            // field name; ToDictionary throws if two attributes share a field name.
            foreach (var item in DicBarItemAttribute)
            {
                item.Value.Bar.Content = item.Value.ToolBarAttribute.DisplayName;
                // Falls back to the default 32-pixel icon when the attribute's icon kind yields no
                // bitmap.
                item.Value.Bar.Glyph = item.Value.ToolBarAttribute.Kind.ToBitmapSource(item.Value.ToolBarAttribute.Brushe) ?? MetroIconPackExtension.Default32.ToImage();
            }
        }

        /// <summary> 根据列名隐藏菜单  </summary>
        public void Hideiteme(params string[] args)
        {
            foreach (var barname in args)
            {
                // Names that ToolBarDeploy does not resolve are skipped; found items are removed
                // from the displayed bar's Items.
                var bar = ToolBarDeploy.GetBarItem(this, barname);
                if (bar != default) (Bar as ToolBarControl).Items.Remove(bar);
            }
        }
        #endregion 

        #region Command

        #region 初始化

        /// <summary> 添加 </summary>
        [ToolBar(Operations.Create, DisplayName = "添加", AttachWho = AttachType.ToolBar | AttachType.Item, Kind = PackIconMaterialKind.PlusCircle, DisplayMode = BarItemDisplayMode.ContentAndGlyph,ODR =100.1)]
        public Prism.Commands.DelegateCommand UICreateCommand { get; set; }

        /// <summary> 删除 </summary>
        [ToolBar(Operations.Remove, DisplayName = "删除", Kind = PackIconMaterialKind.DeleteCircle, AttachWho = AttachType.ToolBar | AttachType.Item, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.2)]
        public Prism.Commands.DelegateCommand UIRemoveCommand { get; set; }

        /// <summary> 全部删除 </summary>
        [ToolBar(Operations.RemoveAll, DisplayName = "全部删除", Kind = PackIconMaterialKind.DeleteSweep, ODR = 100.3)]
        public Prism.Commands.DelegateCommand UIRemoveAllCommand { get; set; }

        /// <summary> 撤销 </summary>
        [ToolBar(Operations.Undo, DisplayName = "撤销", Kind = PackIconMaterialKind.Undo, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.3)]
        public Prism.Commands.DelegateCommand UIUndoCommand { get; set; }

        /// <summary> 恢复 </summary>
        [ToolBar(Operations.Redo, DisplayName = "恢复", Kind = PackIconMaterialKind.Redo, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.3)]
        public Prism.Commands.DelegateCommand UIRedoCommand { get; set; }

        /// <summary> 导入 </summary>
        [ToolBar(Operations.Import, DisplayName = "导入", Kind = PackIconMaterialKind.HomeImportOutline, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.4)]
        public Prism.Commands.DelegateCommand UIImportCommand { get; set; }

        /// <summary> 导出 </summary>
        [ToolBar(Operations.Export, DisplayName = "导出", Kind = PackIconMaterialKind.HomeExportOutline, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.5)]
        public Prism.Commands.DelegateCommand UIExportCommand { get; set; }

        /// <summary> 打印 </summary>
        [ToolBar(Operations.Print, DisplayName = "打印", Kind = PackIconMaterialKind.Printer, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.6)]
        public Prism.Commands.DelegateCommand UIPrintCommand { get; set; }

        /// <summary> 搜索  </summary>
        [ToolBar(Operations.Search, DisplayName = "搜索", Alignment = BarItemAlignment.Far)]
        public Prism.Commands.DelegateCommand UISearchCommand { get; set; }

        /// <summary> 搜索  </summary>
        [ToolBar(Operations.SearchGrid, DisplayName = "搜索", Kind = PackIconMaterialKind.SearchWeb, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.61)]
        public Prism.Commands.DelegateCommand UISearchGridCommand { get; set; }

        /// <summary> 刷新  </summary>
        [ToolBar(Operations.Refresh, DisplayName = "刷新", Kind = PackIconMaterialKind.Refresh, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.7)]
        public Prism.Commands.DelegateCommand UIRefreshCommand { get; set; }

        /// <summary> 复制  </summary>
        [ToolBar(Operations.Copy, DisplayName = "复制", AttachWho = AttachType.ToolBar | AttachType.Item, Kind = PackIconMaterialKind.ContentCopy, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.8)]
        public Prism.Commands.DelegateCommand UICopyCommand { get; set; }

        /// <summary> 粘贴 </summary>
        [ToolBar(Operations.Past, DisplayName = "粘贴", AttachWho = AttachType.ToolBar | AttachType.Item, Kind = PackIconMaterialKind.ContentPaste, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.9)]
        public Prism.Commands.DelegateCommand UIPastCommand { get; set; }

        /// <summary> 帮助 </summary>
        [ToolBar(Operations.Help, DisplayName = "帮助", Kind = PackIconMaterialKind.Help, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 9999)]
        public Prism.Commands.DelegateCommand UIHelpCommand { get; set; }

        /// <summary> 根据列名获取菜单 </summary>
        public BarItem GetBarItem(string field)
        {
            // Looks up the bar item for a field name through ToolBarDeploy; the same lookup serves
            // Hideiteme.
            return ToolBarDeploy.GetBarItem(this, field);
        }

        public T GetBarItem<T>(string field)
        {
            // Casting through object allows any T, but throws InvalidCastException when the item
            // is not a T.
            return (T)(object)ToolBarDeploy.GetBarItem(this, field);
        }

        #endregion 

        #endregion 
    }

    public class ViewModelToolBarTimeSpan : ViewModelToolBar
    {
        public ViewModelToolBarTimeSpan(IUnityContainer container) : base(container)
        {
            // The Name set here becomes the toolbar caption through the binding made in Bar.
            this.Name = "时间范围";
        }

        /// <summary>
        /// Null means no start date has been chosen; setting the date raises property change for
        /// bindings.
        /// </summary>
        [AlriVik.Common.Attribute.Field(DisplayName = "开始日期")]
        public virtual DateTime? StartTime
        {
            get => startTime;
            set => SetProperty(ref startTime, value);
        }
        protected DateTime? startTime;


        /// <summary>
        /// Null means no end date has been chosen; no check is made here that it falls after
        /// StartTime.
        /// </summary>
        [AlriVik.Common.Attribute.Field(DisplayName = "结束日期")]
        public virtual DateTime? EndTime
        {
            get => endTime;
            set => SetProperty(ref endTime, value);
        }
        protected DateTime? endTime;
    }
}
