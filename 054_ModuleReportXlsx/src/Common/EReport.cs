/*
 * Base Excel report that pairs a stored report definition (template bytes plus a property bag)
 * with a PrintCore engine, and fills template cells from data. The constructor subscribes to
 * PrintCore events. Loading the template records the workbook's sheets for the sheet dropdown, and
 * starting a print pushes bag settings into the engine. Each written cell is resolved by
 * GetFieldCellValue as it is filled, and page-number cells are resolved after printing. Print
 * hands the template, GetDataSource's rows, the report type and the sheet index to WriteMain.
 * Placeholders resolve from environment values, from the first cached ProjectInfo record, or from
 * properties of the row object being written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Reflection;
using System.Linq.Expressions;
using Module.ReportXlsx.Common.Data;
using ZALRIZA.AppBase.Common.Cache;
using OfficeOpenXml;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using System.Linq;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Component.Excel;
using DevExpress.Data.Filtering;
using ZALRIZA.AppBase;
using AutoMapper;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Component;
using Array = System.Array;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Report;
using AlriVik.Infrastucture.Common;

namespace Module.ReportXlsx.Common
{
    public class EReport : IEReport
    {
        public ReportAModel ReportBody { get; }

        /// <summary>
        /// Template workbook bytes, or an empty array when the definition holds none.
        /// </summary>
        protected Byte[] Doc
        {
            get { return ReportBody.Doc??new byte[0]; }
        }
        public PrintCore PrintCore { get; protected set; }
        public virtual IEnumerable<FieldEnity> FieldEnitys { get; set; } = Enumerable.Empty<FieldEnity>();
        public SourceItem Entity { get; set; }
        public string Name => Entity.GetEnumDescription();
        protected DbCache dbCache => DbCache.Instance;
        protected IMapper Mapper => ProjectBase.Instance.Mapper;

        /// <summary>
        /// These settings are re-read from the property bag on every access, so edits made in the
        /// bag apply at the next Print.
        /// </summary>
        protected virtual ReportTypeEnum ReportType => ReportBody.PropBag<PropertyBag>().GetValue<ReportTypeEnum>(AdvancePropertyBag.ProjectX);
        protected bool DuplicateHeaderFoote => ReportBody.PropBag<PropertyBag>().GetValue<bool>(AdvancePropertyBag.DuplicateHeaderFoote);
        public int SheetIndex => ReportBody.PropBag<PropertyBag>().GetValue<int>(AdvancePropertyBag.ExcelSheet);

        /// <summary>
        /// Index and Name pairs of the template's worksheets, set when PrintCore loads the
        /// template. The ExcelSheet dropdown built in InitProperties lists them by name through
        /// nameof(TmpSheets).
        /// </summary>
        public List<object> TmpSheets
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilt on each access by reflecting over the public properties of the first cached
        /// ProjectInfo record into a name-to-value map. First throws when the cache holds no
        /// ProjectInfo.
        /// </summary>
        public Dictionary<string, object> PInfo => dbCache.Items<ProjectInfo>().First().GetType().GetProperties().Select(m => new { Name = m.Name, Value = m.GetValue(dbCache.Items<ProjectInfo>().First()) }).ToDictionary(m => m.Name, m1 => m1.Value);
        public EReport(SourceItem entity, ReportAModel rb)
        {
            Entity = entity;
            ReportBody = rb;
            PrintCore = new PrintCore();
            PrintCore.OnTemplateInit += (s, e) =>
            {
                // When no template package exists, the null-conditional leaves TmpSheets null.
                TmpSheets = e.PrintCore.ExcelPackageTmp?.Workbook.Worksheets.Select(m => new { Index = m.Index, Name = m.Name }).Cast<object>().ToList();
            };
            PrintCore.OnPrintStart += (s, e) =>
            {
                // Runs before any cell is written, so the sheet dropdown points at this report and
                // the engine uses the current empty-row and header/footer settings.
                this._setMetaDrowDownSheetSource();
                e.PrintCore.PPFormatters.EmptyRowFullPage = EReportUnity.Instance.IsEmptyRowFullPage;
                e.PrintCore.Envi.DuplicateHeaderFoote = this.DuplicateHeaderFoote;
            };
            PrintCore.OnPrintEnd += (s, e) =>
            {
                // Page-number cells are resolved here, after the whole print, because PageCount is
                // final only then. OnFillCellValue skips them during the pass.
                e.PrintCore.RecordWriteCells.Where(m => m.Value.IsPageNumber)
                     .Select(m1 => m1.Value).ToList().ForEach((PrintEventFieldArgs m2) =>
                     {
                         this.GetFieldCellValue(PrintCore, m2);
                     });
            };
            PrintCore.OnFillCellValue += OnFillCellValue;
            PrintCore.OnPrintError += (s, e) =>
            {
                FrameNotify.PushInfoLog(e, EnumMsgType.Warg);
            };
        }

        protected virtual void OnFillCellValue(object sender, PrintEventFieldArgs e)
        {
            PrintEventFieldArgs p;
            // Only cells recorded in RecordWriteCells are resolved during the pass, and
            // page-number cells are left for the print-end handler.
            if ((PrintCore.RecordWriteCells.TryGetValue(e.ERB.Address, out p) == false) || e.IsPageNumber) return;
            this.GetFieldCellValue(PrintCore, e);
        }

        protected virtual void OnPrintError(PrintCore pc, string mes)
        {
            foreach (var kv in pc.Envi.EachFiledRID)
            {
                var RID = kv.Key;
                var PrintEventFieldArgs = kv.Value;
            }
            FrameNotify.PushInfoLog(mes, EnumMsgType.Warg);
        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <returns></returns>
        public virtual Byte[] Print()
        {
            // SheetIndex comes from the ExcelSheet setting, whose dropdown default is 1.
            return PrintCore.WriteMain(Doc, GetDataSource(), ReportType, SheetIndex);
        }

        /// <summary>
        /// 打印执行采集数据 刷新(自定义)
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<object> GetDataSource()
        {
            // Returns no rows here. Report types built by EReportFactor are EReport instances and
            // can override this.
            return null;
        }

        /// <summary>
        /// 属性初始化
        /// </summary>
        public virtual PropertyBag InitProperties()
        {
            // Reuses the stored bag when present so earlier settings survive, then writes it back
            // so the definition keeps the new entries.
            var pb = ReportBody.PropBag<PropertyBag>() ?? new PropertyBag();
            pb.AttachDataSourceName(Entity);
            // Sheet selector defaults to 1 and lists TmpSheets by Index and Name under the report
            // info category.
            pb.AddMetaDrowDownProperty(nameof(AdvancePropertyBag.ExcelSheet), new PropertyValue(1), this, nameof(TmpSheets), "Index", "Name", null, "报表信息", "样式", null, false, true);
            ReportBody.SetPropBag(pb);
            return pb;
        }

        public virtual void ButtonEditAction()
        {
        }

        /// <summary>
        /// 单元格取值
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="cell"></param>
        public virtual void GetFieldCellValue(PrintCore pc, PrintEventFieldArgs cell)
        {
            List<object> outValue = new List<object>();
            // Values are collected in placeholder order. The Envi and ProjectInfo branches look
            // only at the last path segment.
            foreach (var CurlyBracket in cell.CurlyBrackets)
            {
                var SplitEntity = CurlyBracket.SplitEntity();
                switch (SplitEntity.First())
                {
                    case "Envi"://存在 环境实体
                        switch (SplitEntity.Last())
                        {
                            case "PageIndex":
                                outValue.Add(cell.PageIndex);
                                break;
                            case "PageCount":
                                outValue.Add(pc.PageCount);
                                break;
                            case "PageBreak":
                                outValue.Add(cell.PageBreakRow);
                                break;
                            case "ComputerTime":
                                outValue.Add(DateTime.Now);
                                break;
                            default:
                                break;
                        }
                        break;
                    case "ProjectInfo":
                        object PInfoV = null;
                        // An unknown ProjectInfo property name yields null rather than an error.
                        PInfo.TryGetValue(SplitEntity.Last(), out PInfoV);
                        outValue.Add(PInfoV);
                        break;
                    default:
                        #region 绑定数据
                        // Any of these conditions adds null for this placeholder, so that position
                        // prints blank.
                        if (string.IsNullOrEmpty(cell.CellValue.ToString())
                            || cell.CurlyBrackets.Count() <= 0 //不是绑定字段
                            || cell.CellText.IsSourceEntity() == false //不是公式
                            || cell.WriteObj == null) //未输入数据
                        {
                            outValue.Add(null);
                            break;
                        }
                        var WriteObj = cell.WriteObj;
                        object value = GetDetailFiledValue(WriteObj, SplitEntity);
                        // Zero is blanked: an int or double 0 prints as "0" and is stored as null,
                        // so zero amounts show no figure.
                        outValue.Add(value != null && value.ToString() != "0" ? value : null);
                        #endregion
                        break;
                }
            }

            if (outValue.Count > 0)
            {
                // General or text (@) cells get the template text with the values substituted via
                // string.Format. Any other format, such as a number or date format, takes only the
                // first value so the cell keeps a typed value. For example, a cell formatted 0.00
                // bound to a price of 12.5 receives 12.5 itself, not a string.
                if (cell.ERB.Style.Numberformat.Format == "General" || cell.ERB.Style.Numberformat.Format == "@")
                {
                    cell.CellValue = string.Format(cell.CellValue.ToString().ToPlaceholder(), outValue.ToArray());
                }
                else
                {
                    cell.CellValue = outValue[0];
                }
            }

        }
        public virtual object GetDetailFiledValue(object o, List<string> SplitEntity)
        {
            // Only the last path segment is looked up, as a public property on the row object
            // itself. An unknown name returns null.
            var prop = o.GetType().GetProperty(SplitEntity.Last());
            return prop?.GetValue(o) ?? null;
        }

        protected void _setMetaDrowDownSheetSource()
        {
            var pb = ReportBody.PropBag<PropertyBag>();
            PropertyMetaDrowDown PropertyMetaDrow = pb?.Get<PropertyMetaDrowDown>(AdvancePropertyBag.ExcelSheet.ToString());
            // Nothing happens when the bag or its ExcelSheet entry is missing.
            if (PropertyMetaDrow != null) PropertyMetaDrow.RefSourceObj = this;
        }
    }
}
