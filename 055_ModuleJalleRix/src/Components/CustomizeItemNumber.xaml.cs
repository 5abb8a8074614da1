/*
 * Previews hierarchical item numbering. A grid lists the numbering rules (CodeEdit rows) from a
 * LevelCodeGenerate whose Level is at least show_level. A tree shows ten fixed sample rows, one
 * per level, numbered with those rules. Editing a grid cell or picking a preset in the bar combo
 * rebuilds the grid list from CodeSource and reruns _SetTestDataNumber, so the tree follows the
 * current rules.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using static Module.JalleRix.Components.Chrose.PageParama;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Components
{
    /// <summary>
    /// CustomizeItemNumber.xaml 的交互逻辑
    /// </summary>
    public partial class CustomizeItemNumber : UserControl
    {
        /// <summary>
        /// Lowest rule level shown in the grid; for example, 2 hides the level-1 rule.
        /// </summary>
        public int show_level;
        public LevelCodeGenerate LevelCode;

        /// <summary>
        /// Each row's PID is the previous row's ID, forming one branch ten levels deep, so each
        /// level's rule shows up once in the preview.
        /// </summary>
        public List<CustomizeItemNumber.TestData> TestDatas { get; set; } = new List<TestData>
        {
            new TestData(){ID="1",  PID=null,Level=1},
            new TestData(){ID="2",  PID="1", Level=2},
            new TestData(){ID="3",  PID="2", Level=3},
            new TestData(){ID="4",  PID="3", Level=4},
            new TestData(){ID="5",  PID="4", Level=5},
            new TestData(){ID="6",  PID="5", Level=6},
            new TestData(){ID="7",  PID="6", Level=7},
            new TestData(){ID="8",  PID="7", Level=8},
            new TestData(){ID="9",  PID="8", Level=9},
            new TestData(){ID="10", PID="9", Level=10},
        };

        public string ItemCode { get; set; }

        /// <summary>
        /// Preview row for the tree. Code is filled by _SetTestDataNumber.
        /// </summary>
        public class TestData : IIdPid, IODR
        {
            public string ID { get; set; } = "";

            public string PID { get; set; } = "";

            public string Name { get; set; } = "";

            public string Code { get; set; } = "";

            public int Level { get; set; }

            public int ODR { get => 0; set => throw new NotImplementedException(); }
            public int ODRInChilds { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        }

        public CustomizeItemNumber(int show_level,
           List<CodeEdit> ls = null)
        {
            this.show_level = show_level;
            this.InitializeComponent();
            // Starts from the given rules when ls is supplied, otherwise from a default
            // LevelCodeGenerate.
            LevelCode = ls == null ? new LevelCodeGenerate() : new LevelCodeGenerate(ls);
            this._cmbChroseEdit.ItemsSource = new string[] { "1.1", "1-1", "一 (一) 1 (1)", "数据自带编号" };
            this._grid.ColumnEditSettings<ComboBoxEditSettings>("CodeType").ItemsSource = CodeEdit.CodeTypes;
            // The grid gets a filtered copy made by ToList, not CodeSource itself, which is why it
            // is reassigned after every change.
            this._grid.ItemsSource = LevelCode.CodeSource
                    .Where(m => m.Level >= this.show_level).ToList();
            this._tree.ItemsSource = this.TestDatas;

            _SetTestDataNumber();

            this._tree.ViewTree.AllowEditing = false;

            this._grid.ViewTable.CellValueChanged += (s, e) =>
            {
                this._grid.ItemsSource = LevelCode.CodeSource.Where(m => m.Level >= this.show_level).ToList();
                this._grid.RefreshData();
                _SetTestDataNumber();
            };



            this._cmbBarEdit.EditValueChanged += (s, e) =>
            {


                // "1.1", "1-1" and "数据自带编号" rebuild the rules through InitCodeSource with 10. The
                // third passes "编号" rather than the combo text.
                switch (this._cmbBarEdit.EditValue.ToString())
                {
                    case "1.1":
                    case "1-1":
                        LevelCode.InitCodeSource(this._cmbBarEdit.EditValue.ToString(), 10)
                            .Where(m => m.Level >= this.show_level).ToList();
                        break;
                    case "一 (一) 1 (1)":
                        LevelCode.CodeSource.Clear();
                        // Five fixed rules. Levels 1–2 use code type "一" with formats "{0}" and
                        // "({0})". Levels 3–5 use "1" with "{0}", "({0})" and "{0})".
                        LevelCode.CodeSource.Add(new CodeEdit() { CodeType = "一", CodeFormat = "{0}", Level = 1, Memo = "数字，数字+符号+{0}，{0}+符号+数字" });
                        LevelCode.CodeSource.Add(new CodeEdit() { CodeType = "一", CodeFormat = "({0})", Level = 2, Memo = "数字，数字+符号+{0}，{0}+符号+数字" });
                        LevelCode.CodeSource.Add(new CodeEdit() { CodeType = "1", CodeFormat = "{0}", Level = 3, Memo = "数字，数字+符号+{0}，{0}+符号+数字" });
                        LevelCode.CodeSource.Add(new CodeEdit() { CodeType = "1", CodeFormat = "({0})", Level = 4, Memo = "数字，数字+符号+{0}，{0}+符号+数字" });
                        LevelCode.CodeSource.Add(new CodeEdit() { CodeType = "1", CodeFormat = "{0})", Level = 5, Memo = "数字，数字+符号+{0}，{0}+符号+数字" });
                        LevelCode.Append("");

                        break;
                    case "数据自带编号":
                        LevelCode.InitCodeSource("编号", 10)
                            .Where(m => m.Level >= this.show_level).ToList();
                        break;
                }

                // Runs after every preset, so the grid and tree always match the new CodeSource.
                this._grid.ItemsSource = LevelCode.CodeSource.Where(m => m.Level >= this.show_level).ToList();
                this._grid.RefreshData();
                _SetTestDataNumber();
            };


        }

        void _SetTestDataNumber()
        {
            // Codes are cleared first because the callback passes current.Code into NewCode, and
            // codes from the previous rules would otherwise carry over.
            this.TestDatas.ForEach(m => m.Code = null);
            LevelCodeGenerate.UseCode(this.LevelCode.CodeSource, this.TestDatas,
                (current, previous, code) =>
                {
                    // Each row's code is derived from the code of the row UseCode passes as
                    // previous, or from "" when there is none.
                    current.Code = code.NewCode(previous?.Code ?? "", current.Code);
                });
            // TestData raises no change notifications, so the tree is refreshed explicitly.
            this._tree.RefreshData();
        }
    }

}
