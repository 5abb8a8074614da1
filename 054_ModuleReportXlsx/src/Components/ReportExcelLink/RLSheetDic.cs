/*
 * Builds the linked Excel workbook for a project. The constructor prepares a base
 * labour-material-machine sheet, and a base bill-of-quantities sheet is created lazily on first
 * access. GenExcel turns each cached ReportLinkSheet record into a LinkSheetBase with the link
 * strategy chosen by its LinkType. It adds their worksheets to one package, then the two base
 * sheets, and then runs every link. It checks the bill-of-quantities base link's result, reports a
 * mismatch, and lets the user save and open the file. The TryGet helpers let one sheet's link find
 * another sheet's link through SheetDatas.
 */
using OfficeOpenXml;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase;
using FactorSetting = ZALRIZA.AppBase.Model.FactorSetting;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    /// <summary>
    /// Excel链接字典集合
    /// </summary>
    public class RLSheetDic
    {
        protected DbCache dbCache => dbProject.dbCache;

        public DbProject dbProject { get; private set; }

        private LinkSheetBase _InvSheetLink;

        public LinkSheetBase _RcjBase { get; private set; }

        public RcjBasePriceRowLink RcjBase
        {
            get
            {
                // Yields null if the base sheet's link is not a RcjBasePriceRowLink.
                return _RcjBase.SheetLink as RcjBasePriceRowLink;
            }
        }

        private RowInvDetailBaseLink _InvRowBaseLink;

        public RowInvDetailBaseLink InvRowBaseLink
        {
            get
            {
                // On first read this runs the base bill-of-quantities link and caches its
                // strategy; GenExcel clears the cache so each run links again.
                if (_InvRowBaseLink != null) return _InvRowBaseLink;
                InvSheetLink.CreateLink();
                _InvRowBaseLink = InvSheetLink.SheetLink as RowInvDetailBaseLink;
                return _InvRowBaseLink;
            }
        }

        /// <summary>
        /// Created on first use; GenExcel nulls the field so every run builds a fresh sheet.
        /// </summary>
        public LinkSheetBase InvSheetLink => _InvSheetLink ?? (_InvSheetLink = _CreateInvSheetLink());

        public RLSheetDic(DbProject dbProject)
        {
            this.dbProject = dbProject;
            // Looks up the report body by a fixed ID and falls back to the first body with this
            // name; First throws if neither exists.
            var report = dbCache.Item<FactorSetting.FReportBody>("5001619720868842")
                ?? dbCache.Items<FactorSetting.FReportBody>(m => m.Name == "人材机(基础链接表)").First();

            // The report body is passed in directly, so this sheet skips the cache lookup by
            // ReportID.
            _RcjBase = new LinkSheetBase(dbProject, this, new ReportLinkSheet
            {
                ID = GenerateCode.GuidMumber,
                SheetName = "基础表_人材机",
                ReportID = report.ID,
            }, new RcjBasePriceRowLink(), report);
        }

        private LinkSheetBase _CreateInvSheetLink()
        {
            var report = dbCache.Item<FactorSetting.FReportBody>("5067104156658341")
                ?? dbCache.Items<FactorSetting.FReportBody>(m => m.Name == "工程量清单(基础链接表)").First();

            return new LinkSheetBase(dbProject, this, new ReportLinkSheet
            {
                ID = GenerateCode.GuidMumber,
                SheetName = "基础表_清单",
                ReportID = report.ID,
            }, new RowInvDetailBaseLink(), report);
        }

        /// <summary>
        /// Sheet链接解析
        /// </summary>
        public List<LinkSheetBase> SheetDatas { get; private set; }

        #region 操作
        #region 链接操作

        public bool TryGetCore(LinkType key, out LinkSheetBase core)
        {
            return TryGetCore<LinkSheetBase>(key, out core);
        }

        public bool TryGetCore<T>(LinkType key, out T core) where T : LinkSheetBase
        {
            // Takes the first sheet with the key; a sheet of another type becomes null through as.
            // Returns true only when the sheet has a printed report. SheetDatas must already be
            // set by GenExcel.
            core = SheetDatas.FirstOrDefault(m => m.Data.LinkType == key) as T;
            return core == null ? false : core.IsHave;
        }

        public bool TryGetSheetLink<T>(LinkType key, out T SheetLink) where T : class
        {
            SheetLink = null;
            // Returns true only if the sheet exists, has a report and has a link; the hard cast
            // throws if that link is not a T.
            var m = SheetDatas.FirstOrDefault(mm => mm.Data.LinkType == key);
            if (m != null && m.IsHave)
                SheetLink = (T)(object)m.SheetLink;
            return SheetLink == null ? false : true;
        }

        public LinkSheetBase CreateSheet(ReportLinkSheet sheet)
        {
            switch (sheet.LinkType)
            {
                // The three bill-of-quantities item types share RowInvDetailLink; any type not
                // listed gets no link strategy.
                case LinkType.工程量清单名称:
                    return new LinkSheetBase(dbProject, this, sheet, new RowProjectInfoLink());
                case LinkType.计算其它金额:
                    return new LinkSheetBase(dbProject, this, sheet, new RowCalculateViewLink());
                case LinkType.分部分项:
                    return new LinkSheetBase(dbProject, this, sheet, new RowInvDetailLink());
                case LinkType.措施项目:
                    return new LinkSheetBase(dbProject, this, sheet, new RowInvDetailLink());
                case LinkType.其它项目:
                    return new LinkSheetBase(dbProject, this, sheet, new RowInvDetailLink());
                case LinkType.独立人材机:
                    return new LinkSheetBase(dbProject, this, sheet, new RowRcjManualLink());
                case LinkType.Material:
                    return new LinkSheetBase(dbProject, this, sheet, new RowRcjMateriallLink());
                case LinkType.Machine:
                    return new LinkSheetBase(dbProject, this, sheet, new RowRcjMachineLink());
                case LinkType.FEE缓存对象:
                    return new LinkSheetBase(dbProject, this, sheet, new RowFeeLink());
                case LinkType.检验批分类:
                    return new LinkSheetBase(dbProject, this, sheet, new RowRowAssort());
                default:
                    return new LinkSheetBase(dbProject, this, sheet);
            }
        }
        #endregion
        #region Excel文件操作

        public void GenExcel()
        {
            // SheetDatas is rebuilt from the cache on every run, so links see only the sheets of
            // the current run.
            this.SheetDatas = dbCache.Items<ReportLinkSheet>().Select(m => CreateSheet(m)).ToList();
            _InvSheetLink = null;
            _InvRowBaseLink = null;
            using (var TmpPackage = new ExcelPackage(new System.IO.MemoryStream()))
            {
                //初始化单位工程对像、概料信息、费用计算明细、费用定义明细、分部分项明细、措施项目明细
                foreach (var sheet in SheetDatas.Where(m => m.linkKey != LinkType.模板FX).OrderBy(m => m.Data.ODR))
                {
                    sheet.CreateSheet(TmpPackage);
                }
                // The base sheets come after the report sheets. RcjBase is linked at once so its
                // unit prices exist before other links call GetUnitPrice.
                _RcjBase.CreateSheet(TmpPackage);
                _RcjBase.CreateLink();
                InvSheetLink.CreateSheet(TmpPackage);
                //其它单元格链接 （to 清单基础链接）
                foreach (var sheet in SheetDatas.Where(m => m.linkKey != LinkType.模板FX).OrderByDescending(m => m.linkKey))
                {
                    if (sheet.Data.LinkType != LinkType.模板FX)
                        sheet.CreateLink();
                }
                // Reading InvRowBaseLink here runs the base bill-of-quantities link if no earlier
                // link triggered it.
                if (!InvRowBaseLink.CheckedRes)
                {
                    Messagebox.MessageShow("检测到Excel 公式结果与软件计算结果不一至，这些错误的结果在生成的Excel中被标记为红色，\r\n您可以通过主界面右下角日志按钮查看详细信息！", System.Windows.MessageBoxImage.Error);
                }
                // The default file name is the project name, or a fixed fallback when that is
                // null; the saved file is then opened.
                FileDialog.SaveFileDialog("Excel", "xlsx", (path) =>
                {
                    var file = new System.IO.FileInfo(path);
                    TmpPackage.SaveAs(file);
                    CommonUnit.ProcessStart(file.FullName);
                }, dbProject.PInfo.ProjectName ?? "Excel电子链接");
            }
        }
        #endregion
        #endregion

    }
}
