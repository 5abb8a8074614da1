/*
 * Provides a spreadsheet screen for importing bill-of-quantities rows from an Excel file or the
 * clipboard. A bold header row is inserted at the top of the active sheet, and each of its cells
 * holds an import label such as 名称 or 数量; labels are guessed from the sheet's own header text, and
 * the user can change them through a right-click menu on that row. The user's selected rows are
 * read through SelectRowIndex, and ImportRes with CreateRow turns the matching DataTable rows into
 * InvDetail objects, with unparsable numbers left at 0. SetIdPid then links parents and children
 * by how many separator runs each row's 序号 holds.
 */
using DevExpress.Spreadsheet;
using Prism.Commands;
using Module.JalleRix.Components.Inventory.Import;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Spreadsheet;
using System.Windows.Forms;
using System.Security.Cryptography;
using ZALRIZA.AppBase.Extensions;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame.EditForm;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;
using AutoMapper;
using Unity;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// Keeps one header row, reached through ImportRowTempleRange, that SetImportRow re-creates
    /// whenever a file is loaded, the sheet changes or auto-mapping is requested.
    /// </summary>
    public class InventoryImportViewModel : ExcelViewModel
    {
        /// <summary>
        /// 顶部工具栏
        /// </summary>
        public InvImportToolBar Bar;

        /// <summary>
        /// Builds the import window for the given tree view and shows it at once with the file
        /// dialog already open.
        /// </summary>
        public static void OpenForm(FrameTreeInvDetail vm)
        {
            // The setup callback runs BinddingBar, which assigns bar_OpenFile; the Execute call
            // further down needs that command to exist.
            var Excel = vm.Container.BarInPageFactor<InventoryImportViewModel, InvImportToolBar>(importVm => {
                importVm.InvFrameViewCore = vm;
                importVm.BinddingBar();
            });
            var popButton = new PopupMenuButton(vm, Excel);
            var ep = new EditPanel(Excel.VmFactor.View) { Caption = "清单导入" };
            ep.AddElementToBtnPanel(popButton.PopuButtonMain, System.Windows.Controls.Dock.Right);
            var tb = new System.Windows.Controls.TextBlock() {FontSize=15, VerticalAlignment = VerticalAlignment.Center };
            ep.AddElementToBtnPanel(tb, System.Windows.Controls.Dock.Left);
            // Each selection change rewrites the left-hand text block with the rows that are
            // currently chosen for import.
            Excel.Spreadsheet.SelectionChanged += (s, e) =>
            {
                Excel.SelectRowToolTip(tb);
            };
            (Excel.ToolBar as InvImportToolBar).bar_OpenFile.Execute();
            // The close button only closes the dialog; nothing is imported by it.
            ep.CreateRCmd("关闭", dia => dia.Close());
            ep.ToForm(900, 1000).Show();
        }

        /// <summary>
        /// 改变导入表格行样式为适应导入格式
        /// </summary>
        public Range ImportRowTempleRange { get; set; }

        public FrameTreeInvDetail InvFrameViewCore { get; set; }

        /// <summary>
        /// 选中区域行(序号)
        /// </summary>
        public (int, int) SelectRowIndex
        {
            get
            {
                // All values are 1-based worksheet row numbers; the bottom of the used data range
                // caps both ends of the selection.
                var All_RowIndex = Spreadsheet.ActiveWorksheet.GetDataRange().BottomRowIndex + 1;
                var index_top = (Spreadsheet.GetSelectedRanges().First().TopRowIndex + 1);
                index_top = index_top > All_RowIndex ? All_RowIndex : index_top;
                // Row 1 is the inserted header, so a selection that starts there begins at row 2;
                // a selection of only the header gives (2, 1), which SelectRowToolTip treats as
                // "nothing selected".
                index_top = index_top == 1 ? 2 : index_top;
                var index_bottom = (Spreadsheet.GetSelectedRanges().First().BottomRowIndex + 1);
                index_bottom = index_bottom > All_RowIndex ? All_RowIndex : index_bottom;
                return (index_top, index_bottom);
            }
        }
        #region 模板
        /// <summary>
        /// The last three entries are menu actions, not column labels; only the first thirteen name
        /// fields that CreateRow reads.
        /// </summary>
        public string[] ImportRowTemple = { "序号", "编码", "名称", "单位", "数量", "建安单价", "建安合价", "设备单价", "技术条款", "规格型号", "项目特征", "工序", "备注","不导入","后面的列不导入","全不导入"};
        private DevExpress.Xpf.Bars.PopupMenu popupMenu1 = new DevExpress.Xpf.Bars.PopupMenu();//右键菜单

        #endregion
        /// <summary>
        /// Sets up the spreadsheet events and inserts the first header row before any file is
        /// loaded, then builds one menu item per template entry.
        /// </summary>
        public InventoryImportViewModel(IUnityContainer Container) : base(Container)
        {
            DevExpress.Xpf.Core.ThemeManager.SetTheme(Spreadsheet, DevExpress.Xpf.Core.Theme.VS2017Light);
            Spreadsheet.MouseDown += (s, e) =>
            {
                popupMenuOpen();
            };
            Spreadsheet.MouseLeftButtonUp += (s, e) =>
            {
                popupMenuOpen();
            };

            // Runs on the empty start-up sheet, so the fallback branch fills in the default label
            // order.
            SetImportRow();
            Spreadsheet.KeyDown += Spreadsheet_KeyDown;
            //切换文档时
            Spreadsheet.ActiveSheetChanged += (s, e) =>
            {
                // The old sheet's header texts are collected, and SetImportRow then removes the
                // header row from the old sheet and inserts a new one on the newly active sheet.
                if (Spreadsheet.Document.Sheets[e.OldActiveSheetName] is Worksheet oldsheet)
                {
                    var improw = oldsheet.Range["A1:Z1"].Where(m => m.Value.IsText).Select(m => m.Value.TextValue).ToList();
                    SetImportRow(improw);
                }
            };

            //创建右键选择单元格内容
            foreach (var item in ImportRowTemple)
            {
                var ROW_1 = new DevExpress.Xpf.Bars.BarButtonItem() { Content = item };
                ROW_1.ItemClick += (s, e) =>
                {
                    // The menu item's text decides the action; both "不导入" actions return early, so
                    // the clicked cell is not overwritten with the action's name.
                    switch (e.Item.Content.ToString())
                    {
                        case "全不导入":
                            // Starts at column 0, so every header cell is reset to 不导入.
                            ImportRowTempleRangeSetValue(0, "不导入");
                            return;
                        case "后面的列不导入":
                            // Marks the active column and every column to its right as 不导入.
                            ImportRowTempleRangeSetValue(Spreadsheet.ActiveCell.ColumnIndex, "不导入");
                            return;
                        default:
                            // Clears any other header cell that already holds the chosen label, so
                            // each field label sits on one column only; 不导入 is excluded from this
                            // check, so several columns may hold it.
                            var value = ImportRowTempleRange.Where(f => !f.Value.IsEmpty && f.Value.ToString() != "不导入" && f.Value.ToString() == e.Item.Content.ToString()).FirstOrDefault();
                            if (value != null)
                            {
                                value.SetValue(null);
                            }
                            break;
                    }
                    Spreadsheet.ActiveCell.SetValue(e.Item.Content.ToString()); 
                };
                popupMenu1.Items.Add(ROW_1);
            }
        }
        /// <summary>
        /// 查看选中数据行提示
        /// </summary>
        /// <param name="tb"></param>
        public void SelectRowToolTip(System.Windows.Controls.TextBlock tb)
        {
            // The (2, 1) pair is the only case SelectRowIndex returns for a selection that covers
            // just the header.
            var (index_top, index_bottom) = SelectRowIndex;
            if (index_top == 2 && index_bottom == 1)
            {
                tb.Inlines.Clear();
                tb.Inlines.Add(new System.Windows.Documents.Run("未选择导入数据") { Foreground = System.Windows.Media.Brushes.Red });
                return;
            }
            tb.Inlines.Clear();
            var str = index_top == index_bottom ? "已选择第" + index_top + "行" : "已选择第" + index_top + "至第" + index_bottom + "行";
            tb.Inlines.Add(new System.Windows.Documents.Run("数据层级结构依据序号列判断!   " + str ));
        }
        //右键菜单
        private void popupMenuOpen()
        {
            // The menu opens only when the active cell is in the header row and the selection is a
            // single row, so clicks in data rows leave it closed.
            if (Spreadsheet.ActiveCell.RowIndex != 0 || Spreadsheet.Selection.RowCount != 1)
            {
                return;
            }
            popupMenu1.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
            popupMenu1.IsOpen = true;
        }
        /// <summary>
        /// 将工具栏上的按钮与VM中的方法绑定
        /// </summary>
        public void BinddingBar()
        {
            // Stores the toolbar and swaps its commands for ones bound to this view model;
            // OpenForm relies on this having run first.
            this.ToolBar.Do<InvImportToolBar>(bar =>
            {
                Bar = bar;

                bar.bar_OpenFile = new DelegateCommand(() =>
                {
                    OpenFile();
                });
                bar.btn_PastbyClipbrd = new DelegateCommand(() =>
                {
                    PastbyClipbrd();
                });
                bar.btn_AutoColumn = new DelegateCommand(() =>
                {
                    SetImportRow();
                });
                bar.UIHelpCommand = new DelegateCommand(() =>
                {
                    HelpFactorExtensions.ShowHelp(HelpKey.清单导入);
                });
            });
        }
        /// <summary>
        /// 重写文件打开方法
        /// </summary>
        private void OpenFile()
        {
            var op = new System.Windows.Forms.OpenFileDialog()
            {
                Filter = "Office Excel|*.xls;*.xlsx"//文件格式筛选器
            };
            if (op.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(op.FileName))
                {
                    // A new document has no header row yet, so SetImportRow adds it and guesses
                    // the labels.
                    base.LoadDocument(op.FileName);
                    SetImportRow();
                }
            }
        }
        /// <summary>
        /// 查找表头添加搜索栏
        /// </summary>
        public void SetImportRow(List<string> improwSetting=null)
        {
            #region 创建搜索栏
            // Deletes the previous header row from whichever sheet it was placed on, before a
            // fresh one is inserted.
            if (ImportRowTempleRange !=null && ImportRowTempleRange.Worksheet.Rows != null)
            {
                ImportRowTempleRange.Worksheet.Rows.Remove(0);
            }
            // The range is taken after the row is inserted, so it points at the inserted header
            // row. The check for improwSettings is never made.
            Spreadsheet.ActiveWorksheet.Rows.Insert(0);
            // A1:Z1 limits the header to 26 columns; columns past Z get no label and cannot be
            // mapped.
            ImportRowTempleRange = Spreadsheet.ActiveWorksheet.Range["A1:Z1"];
            Spreadsheet.ActiveWorksheet.FreezeRows(0);
            ImportRowTempleRange.Font.Color = System.Drawing.Color.Black;
            ImportRowTempleRange.Font.Bold = true;
            ImportRowTempleRange.Fill.BackgroundColor = System.Drawing.Color.SkyBlue;
            ImportRowTempleRange.Fill.PatternType = PatternType.Solid;
            ImportRowTempleRange.Borders.SetAllBorders(System.Drawing.Color.Black, BorderLineStyle.Thin);
            ImportRowTempleRange.EndUpdateFormatting(ImportRowTempleRange.BeginUpdateFormatting());
            #endregion
            #region 区分表头
            //获取满足条件的数量
            var textCells_Row = Spreadsheet.ActiveWorksheet.Range["A1:Z10"].ExistingCells.Where(m => m.Value.IsText).GroupBy(m => m.RowIndex).SelectMany(m => m.Select(mm => new { k = m.Key, v1 = mm.Value.TextValue.Contains("名称") ||  mm.Value.TextValue.Contains("量") || mm.Value.TextValue.Contains("号") })).GroupBy(m => m.k).OrderByDescending(m => m.ToArray().Count()).FirstOrDefault(m => m.Count(mm => mm.v1) >= 2)?.Key;

            #endregion
            #region 查找表头

            // Header search: among the text cells of A1:Z10, grouped by row, the row with the most
            // text cells is taken from those where at least two cells contain 名称, 量 or 号. If no
            // row qualifies, the default label order is used instead.
            if (textCells_Row != null)
            {
                // Only text cells of the detected header row are mapped; header cells above blank
                // or numeric cells keep no label.
                var SearchData = Spreadsheet.ActiveWorksheet.Rows[textCells_Row.Value].Where(m => m.Value.IsText);
                Func<string, string, bool> indexof = (string s1, string s2) => s1.IndexOf(s2) >= 0;
                foreach (Cell cell in SearchData)
                {
                    // Spaces are removed and case is lowered before matching, so "数 量" still
                    // matches 数量.
                    string r_text = cell.Value.TextValue.Trim().ToLower().Replace(" ", "");
                    // Stops all mapping at the first header cell beyond column Z, because the
                    // label row has no cell there.
                    if (cell.ColumnIndex >= ImportRowTempleRange.ColumnCount)
                    {
                        return;
                    }
                    // Rules are tried in order and the first match wins. For example, 工程量 is
                    // caught by the 量 rule as 数量, and 设备单价 is taken before the general 单价 rule.
                    if (new[] { "名称" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "名称";
                    }
                    else if (new[] { "单位", "计量" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "单位";
                    }
                    else if (new[] { "数量", "量" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "数量";
                    }
                    else if (new[] { "设备单价", "设备价" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "设备单价";
                    }
                    else if (new[] { "合价", "合"}.Any(m => indexof(r_text, m)) && !indexof(r_text, "单价"))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "建安合价";
                    }
                    else if (new[] { "单价", "单","元" }.Any(m => indexof(r_text, m)) && r_text != "单位")
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "建安单价";
                    }
                    else if (new[] { "备注", "备" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "备注";
                    }
                    else if (new[] { "条款", "技术" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "技术条款";
                    }
                    else if (new[] { "项目特征", "特征" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "项目特征";
                    }
                    else if (new[] { "工序", "工序" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "工序";
                    }
                    else if (new[] { "规格", "型号" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "规格型号";
                    }
                    else if (new[] { "编号", "编码", "编" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "编码";
                    }
                    else if (new[] { "序号", "号" }.Any(m => indexof(r_text, m)))
                    {
                        ImportRowTempleRange[cell.ColumnIndex].Value = "序号";
                    }
                    else
                    {
                        // Any header text that matches no rule is marked 不导入, so its column is
                        // skipped.
                        ImportRowTempleRange[cell.ColumnIndex].Value = "不导入";
                    }
                }
            }
            else
            {
                // Without a detected header, columns get the thirteen field labels in template
                // order. The loop stops at index 12, so columns 0 to 11 receive the first twelve
                // labels.
                var improwSettintList = ImportRowTemple.Where(m => !m.Contains("不导入")).ToList();
                for (int i = 0; i < ImportRowTempleRange.ColumnCount; i++)
                {
                    if (i == improwSettintList.Count() - 1)
                    {
                        break;
                    }
                    ImportRowTempleRange[i].Value = improwSettintList[i];
                }
            }
            #endregion
        }
        /// <summary>
        /// 剪切板 Excel复制粘贴
        /// </summary>
        private void PastbyClipbrd()
        {
            var data = System.Windows.Clipboard.GetDataObject();
            if (data.GetDataPresent(System.Windows.DataFormats.Text))
            {
                string _txt = (string)data.GetData(System.Windows.DataFormats.Text);
                // Splitting on both \r and \n leaves empty entries between CRLF pairs; they are
                // dropped by the filter below.
                var lineData = _txt.Split(Environment.NewLine.ToCharArray());
                // Pasting into the header row is moved down to row index 1, so the header is not
                // overwritten.
                int tableRowIndex = Spreadsheet.ActiveCell.RowIndex == 0 ? 1 : Spreadsheet.ActiveCell.RowIndex;
                var dt = new DataTable();
                // The column count comes from the line with the most tab-separated fields, so
                // every line fits the table.
                Enumerable.Range(0, lineData.Max(l => l.Split('\t').Length)).ToList().ForEach(_ =>
                {
                    dt.Columns.Add();
                });

                // Lines that are empty or hold only tabs are skipped, so blank clipboard lines add
                // no rows.
                lineData.Where(m => !string.IsNullOrEmpty(m) && !string.IsNullOrEmpty(m.Replace("\t", ""))).ToList().ForEach(line =>
                {
                    var d = line.Split('\t');
                    dt.Rows.Add(d);
                });

                // The table is written without column headers, starting at the active cell's
                // column.
                Spreadsheet.ActiveWorksheet.Import(dt, false, tableRowIndex, Spreadsheet.ActiveCell.ColumnIndex);
            }
        }

        private void Spreadsheet_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.V))
            {
                var data = System.Windows.Clipboard.GetDataObject();
                if (data.GetDataPresent(System.Windows.DataFormats.Text))
                {
                    string _txt = (string)data.GetData(System.Windows.DataFormats.Text);
                    var lineData = _txt.Split(Environment.NewLine.ToCharArray());
                }
            }
        }

        private void ImportRowTempleRangeSetValue(int ColumnIndex,string value)
        {
            // Writes the value from the given column to the right. The loop stops when the index
            // reaches 15, one less than the template's 16 entries, so at most columns up to index
            // 14 are written.
            for (int i = ColumnIndex; i < ImportRowTempleRange.ColumnCount; i++)
            {
                if (i == ImportRowTemple.Count() - 1)
                {
                    break;
                }
                ImportRowTempleRange[i].Value = value;
            }
        }

        public List<InvDetail> ImportRes(DataTable dataTable,string pid)
        {
            List<InvDetail> invDetails = Enumerable.Empty<InvDetail>().ToList();
            // SelectRowIndex is 1-based, so worksheet rows top..bottom map to DataTable rows
            // top-1..bottom-1. For example, rows 2 to 4 read DataTable rows 1 to 3, which assumes
            // DataTable row k matches worksheet row k+1.
            int index = this.SelectRowIndex.Item1 - 1;
            int end = this.SelectRowIndex.Item2;
            for (int i = index; i < end; i++)
            {
                var DataRow = this.CreateRow(dataTable, dataTable.Rows[i],pid);
                if(DataRow != null)
                {
                    invDetails.Add(DataRow);
                }
            }
            return invDetails;
        }
        /// <summary>
        /// 数据结构转换
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public InvDetail CreateRow(DataTable dataTable,DataRow dataRow,string pid)
        {
            // A row whose cells are all empty strings returns null, and ImportRes then leaves it
            // out.
            bool not_none = false;
            for (int i=0;i< dataTable.Columns.Count;i++)
            {
                if (!string.IsNullOrEmpty(dataRow[i].ToString()))
                {
                    not_none=true;
                    break;
                }
            }
            if(!not_none)
            {
                return null;
            }
            InvDetail invDetail = new InvDetail()
            {
                Unit = "",
                ChangeFormula = "*1",
                Amount = 0,
                ID = "",
                Contract = false,
                DrivePrice = 0,
                DriveTotal = 0,
                FixturePrice = 0,
                FixtureTotal = 0,
                GongXu = "",
                GuiGeXingHao = "",
                ItemCode = "",
                ItemNumber = "",
                MachineNum = 1,
                ManualNum = 1,
                MaterialNum = 1,
                Memo = "",
                MainTechCode = "",
                Name = "",
                ODR = 0,
                OtherPrice = 0,
                OtherTotal = 0,
                PID = pid,
                Price = 0,
                Print = "",
                Total = 0,
                WorkContent = "",
                Feature = "",
                InvType = InvDetail.INVType.InvDetail 
            };
            // Every imported row gets a new ID; SetIdPid later points child rows' PID at these
            // IDs.
            invDetail.ID = GenerateCode.GuidMumber;
            invDetail.ItemNumber = dataTable.RowValue(dataRow, "序号");
            invDetail.ItemCode =dataTable.RowValue(dataRow, "编码");
            invDetail.Name = dataTable.RowValue(dataRow, "名称");
            // Fields are looked up by the header label names. Units are normalised, so m2 becomes
            // m² and m3 becomes m³.
            invDetail.Unit = dataTable.RowValue(dataRow, "单位").Replace("m2","m²").Replace("m3","m³");
            invDetail.MainTechCode = dataTable.RowValue(dataRow, "技术条款");
            invDetail.GuiGeXingHao = dataTable.RowValue(dataRow, "规格型号");
            invDetail.Feature = dataTable.RowValue(dataRow, "项目特征");
            invDetail.GongXu = dataTable.RowValue(dataRow, "工序");
            invDetail.Memo = dataTable.RowValue(dataRow, "备注");
            invDetail.Amount = 0;
            invDetail.Price = 0;
            invDetail.Total = 0;
            decimal count = 0;
            // A cell that doesn't parse as a decimal leaves the field at 0. The same count
            // variable is reused for each parse.
            if (decimal.TryParse(dataTable.RowValue(dataRow, "数量"), out count))
            {
                invDetail.Amount = count;

            }
            if (decimal.TryParse(dataTable.RowValue(dataRow, "建安单价"), out count))
            {
                invDetail.Price=count;
            }
            if (decimal.TryParse(dataTable.RowValue(dataRow, "设备单价"), out count))
            {
                invDetail.DrivePrice= count;
            }
            if (decimal.TryParse(dataTable.RowValue(dataRow, "建安合价"), out count))
            {
                invDetail.Total = count;
            }
            return invDetail;
        }

        string GetItemNumber(string ItemNumber)
        {
            Regex pattern = new Regex("[ \\[ \\] \\^ \\-_*×――(^)$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。，；,.;\"‘’“”-]");
            return pattern.Replace(ItemNumber, "").ToUpper();;
        }
        /// <summary>
        /// 去除特殊符号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string RemoveSpecialCharacters(string str)
        {
            // Removes every character outside ASCII letters and digits, including Chinese
            // characters and separators.
            return System.Text.RegularExpressions.Regex.Replace(str, @"[^a-zA-Z0-9]+", "", System.Text.RegularExpressions.RegexOptions.Compiled);
        }
        /// <summary>
        /// 计算特殊符号数量
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public int MatcheSpecialCount(string str)
        {
            // Counts runs, not characters: "1.2" gives 1, "1.2.3" gives 2, "1..2" gives 1, and "1"
            // gives 0.
            var matches = System.Text.RegularExpressions.Regex.Matches(str, @"[^a-zA-Z0-9]+");
            return matches.Count;
        }

        /// <summary>
        /// 设置序号序列,使其能够正常进行层级和层级排序
        /// </summary>
        /// <param name="invDetails"></param>
        public void SetIdPid(IList<InvDetail> invDetails)
        {
            // Works on DTO copies, so the tree can be built without touching the InvDetail list
            // until the final copy-back. fgfCount, the separator-run count of the trimmed 序号, acts
            // as the row's depth.
            var InvDetail = invDetails.Select(m => new InvDetail1DTO()
            {
                ID = m.ID,
                Name = m.Name,
                ItemNumber = m.ItemNumber,
                ItemNumber_Replace = this.RemoveSpecialCharacters(m.ItemNumber.Trim()),
                fgfCount = this.MatcheSpecialCount(m.ItemNumber.Trim()),
                Level = m.Level,
                ODR = m.ODR,
                PID = m.PID
            }).ToArray();
            // For each row, later rows are scanned until one with the same depth is found; rows
            // exactly one level deeper in between become its children.
            for (int i = 0; i < InvDetail.Length; i++)
            {
                var parent = InvDetail[i];
                for (int j = i + 1; j < InvDetail.Length; j++)
                {
                    var child = InvDetail[j];
                    // A row at the same depth ends this parent's scope, while shallower or much
                    // deeper rows are passed over without stopping the scan.
                    if (child.fgfCount - parent.fgfCount == 0)
                    {
                        break;
                    }
                    else if (child.fgfCount - parent.fgfCount == 1)
                    {
                        // The first child must directly follow the parent; once any row points at
                        // the parent, later rows one level deeper join it too. Trace: 1(0),
                        // 1.1(1), 1.2(1), 2(0) gives 1.1 and 1.2 the parent "1", and the scan
                        // stops at "2".
                        if (InvDetail.Any(m => m.PID == parent.ID) || i == j - 1)
                        {
                            child.PID = parent.ID;
                        }
                    }
                }
                InvDetail[i].ODR = i;
            }
            // Copies results back by position, so invDetails must keep the same order as the DTO
            // array. Rows that got no parent keep the PID they were created with.
            for (int i = 0; i < InvDetail.Length; i++)
            {
                invDetails.ElementAt(i).PID = InvDetail[i].PID;
                invDetails.ElementAt(i).ODR = i;
            }
        }
        /// <summary>
        /// InvDetail1DTO is a class, so PID changes made through child are seen in the array.
        /// </summary>
        [DebuggerDisplay("{Name}-{ItemNumber}-{ItemNumber_Replace}-{ODR}-{ID}-{PID}")]
        class InvDetail1DTO
        {
            public string Name { get; set; }//名称
            public string ItemNumber { get; set; }//序号
            public string ItemNumber_Replace { get; set; }//序号
            public int fgfCount { get; set; }//分隔符计数
            public string ID { get; set; }
            public string PID { get; set; }
            public int Level { get; set; }
            public int ODR { get; set; }
        }
    }
}
