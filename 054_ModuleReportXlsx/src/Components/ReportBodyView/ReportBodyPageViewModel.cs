/*
 * Hosts one report body (`ReportAModel`) in a DevExpress spreadsheet and a print preview of that
 * spreadsheet, and wires the "报表" toolbar commands to it once the page has been combined with its
 * toolbar. Assigning `ReportBody` drives the flow: it builds `eReport` through
 * `EReportFactor.Factor`, binds the property grid, then `OpenReport` prints the report into the
 * spreadsheet and refreshes the preview, thumbnail and field tree. Property-grid edits rebuild or
 * update `eReport`, and both the external-Excel round trip (`TempFile`) and the designer write new
 * template bytes back into `ReportBody.Doc` before reopening.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.PropertyGrid;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows;
using System.IO;
using Module.ReportXlsx.Common;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using DevExpress.Spreadsheet;
using AlriVik.Frame;
using AlriVik.Infrastucture.Utility;
using Module.ReportXlsx.Components.ReportDesign;
using AlriVik.Frame.Controls;
using System.Threading;
using ZALRIZA.AppBase.Model.Report;
using DevExpress.Xpf.Spreadsheet;
using System.Linq;
using Unity;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;

namespace Module.ReportXlsx.Components.ReportBodyView
{
    public class ReportBodyPageViewModel : ZALRIZA.AppBase.FrameCore.PageViewModel
    {
        #region 设计报表视图


        /// <summary>
        /// Created on first access through `VmUnityFactor` and reused; its data source is reset
        /// from `eReport` after every open and every property edit.
        /// </summary>
        Configuration.ReportFieldTreeViewModel _ReportFieldTree;

        /// <summary>
        /// 数据字段视图
        /// </summary>
        public Configuration.ReportFieldTreeViewModel ReportFieldTree => _ReportFieldTree ?? (_ReportFieldTree = VmUnityFactor.Instance.NewReportFieldTree);


        Common.Control.PropertyGridViewModel _VmPGrid;
        public Common.Control.PropertyGridViewModel VmPGrid
        {
            get
            {
                return _VmPGrid;
            }
            set
            {
                // The grid must be assigned before `ReportBody`, because the `ReportBody` setter
                // calls `Binding` on it.
                SetProperty(ref _VmPGrid, value);
                value.PGridControl.CellValueChanged += (s, e) =>
                {
                    // Changing the data source needs a new `EReport` for the same body, so the
                    // grid is rebound to it; any other row commits the open editor first and
                    // copies the whole property bag into the body.
                    if (e.Row.Path == AdvancePropertyBag.DataSourceName.ToString())
                    {
                        eReport = EReportFactor.Factor(ReportBody, (SourceItem)e.NewValue);
                        eReport.InitProperties();
                        VmPGrid.Binding(eReport);
                    }
                    else
                    {
                        value.PGridControl.PostEditor();
                        value.PGridControl.CloseEditor();
                        eReport.ReportBody.SetPropBag(value.PropBag);
                    }

                    ReportFieldTree.SetDataSource(eReport);
                };
            }
        }

        /// <summary>
        /// Temp workbook handed to Excel, named from project ID plus report name; for example ID P1
        /// and name Sales give `ReportTempReportDir\P1Sales.xlsx`.
        /// </summary>
        string TempFile => Path.Combine(ResData.ReportTempReportDir, dbProject.PInfo.ID + ReportBody.Name) + ".xlsx";
        string TempFile_Copy => Path.Combine(ResData.ReportTempExchangeDir, dbProject.PInfo.ID + ReportBody.Name) + "_copy.xlsx";

        public override FrameworkElement View
        {
            get
            {
                return _View ?? (_View = new ReportBodyPage());
            }
            set
            {
                _View = value;
            }
        }


        FrameworkElement _reportView;

        public FrameworkElement ReportView
        {
            get
            {
                // Until a view is assigned, the preview control is shown.
                return _reportView ?? PrintViewControl;
            }
            set
            {
                SetProperty(ref _reportView, value);
            }
        }

        SpreadsheetControl Spreadsheet { get; } = new SpreadsheetControl();


        DocumentPreviewControl PrintViewControl { get; } = new DocumentPreviewControl();


        LegacyPrintableComponentLink _LinkPrintable;

        /// <summary>
        /// Built once over `Spreadsheet.Document`, so the preview follows whatever document is
        /// later loaded into that same spreadsheet.
        /// </summary>
        private LegacyPrintableComponentLink LinkPrintable => _LinkPrintable ??
            (_LinkPrintable = new LegacyPrintableComponentLink(Spreadsheet.Document));


        EReport eReport;

        ReportAModel _CurrentReportBody;


        public ReportAModel ReportBody
        {
            get
            {
                return _CurrentReportBody;
            }
            set
            {
                // Each new body starts with `SourceItem.None` as its data source and is opened
                // immediately.
                SetProperty(ref _CurrentReportBody, value);
                eReport = EReportFactor.Factor(value, SourceItem.None);
                VmPGrid.Binding(eReport);
                OpenReport();
            }
        }

        public ReportBodyPageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            Spreadsheet.ActiveWorksheet.ActiveView.ShowGridlines = false;
            Spreadsheet.ShowFormulaBar = true;

            DevExpress.Xpf.Core.ThemeManager.SetTheme(Spreadsheet, DevExpress.Xpf.Core.Theme.VS2017Light);

            // Toolbar commands can only be attached after `CombinComplete`, because the toolbar is
            // reached through `ToolBar.Do`.
            CombinComplete += (s, e) =>
            {
                ToolBar.Do<ReportBodyToolBar>(bar =>
                {
                    bar.UIPrintCommand = new DelegateCommand(() =>
                    {
                        Spreadsheet.ShowPrintDialog();
                    });
                    bar.DesignReportExcel = new DelegateCommand(() =>
                    {
                        DesignReportToExcel();
                    });
                    bar.DesignReportParam = new DelegateCommand(() =>
                    {
                        DesignReportParam();
                    });
                    bar.DesignReportOption = new DelegateCommand(() =>
                    {
                        DesignReportOption();
                    });

                    bar.RefreshCommand = new DelegateCommand(() =>
                    {
                        RloadTemplateFromExcel();

                    });
                    //另存为



                    bar.SaveAsExcel = new DelegateCommand(() =>
                    {
                        SaveAs(2);

                    });
                    bar.SaveAsCsv = new DelegateCommand(() =>
                    {
                        SaveAs( 4);

                    });
                    bar.SaveAsText = new DelegateCommand(() =>
                    {
                        SaveAs( 5);

                    });
                    bar.SaveAsPDF = new DelegateCommand(() =>
                    {
                        SaveAs(100);

                    });

                    bar.ChangeVIewModel = new DelegateCommand(() =>
                    {
                        // Toggles between the live spreadsheet and its print preview.
                        ReportView = ReportView == PrintViewControl ? (FrameworkElement)Spreadsheet : PrintViewControl;
                    });
                    // Subscribes to whichever element `ReportView` returns at this moment, so F5
                    // refreshes only while that element has focus.
                    ReportView.KeyDown  += (ss, ee) =>
                    {
                        if (ee.Key == System.Windows.Input.Key.F5)
                        {
                            bar.RefreshCommand.Execute();
                        }
                    };
                });
               
            };
        }


        void OpenReport()
        {
            // `eReport.Print` produces the filled workbook, which is loaded into the spreadsheet
            // before the preview document is rebuilt from it; the thumbnail and field tree are
            // refreshed last so they reflect the loaded result.
            Container.Resolve<IWaitBoxProvider>().ShowWaitBox((() =>
            {
                var doc = eReport.Print();

                Spreadsheet.LoadDocument(doc);

                PrintViewControl.DocumentSource = LinkPrintable;
                LinkPrintable.CreateDocument();

                //刷新缩略图
                update_Thumbnail();

                //刷新字段
                ReportFieldTree.SetDataSource(eReport);

                VmPGrid.ResetBind();
            }));
        }

        private void DesignReportParam()
        {
            var vm = View as ReportBodyPage;
         vm.DockManager.Activate(vm._lp报表数据);

        }

        private void DesignReportOption()
        {
            var vm = View as ReportBodyPage;
            vm.DockManager.Activate(vm._lp报表选项);

        }

        /// <summary>
        /// 设计到excel
        /// </summary>
        public void DesignReportToExcel()
        {
            try
            {
                // Any failure, whether writing the file or starting it, is logged and reported as
                // the workbook already being open in Excel.
                File.WriteAllBytes(TempFile, ReportBody.Doc);
                CommonUnit.ProcessStart(TempFile);
            }
            catch (Exception ex)
            {
                FrameNotify.PushInfoLog(ReportBody.Name, ex);
                Messagebox.MessageShow(ReportBody.Name + "已经在Exce中打开了", MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// 模板设计器
        /// </summary>
        public void DesignReportToDesigner()
        {

            ReportDesignPageViewModel vm = VmUnityFactor.Instance.NewReportDesignPage;

            vm.Show();
            vm.OpenReport(ReportBody.Doc);
            vm.ReportFieldTree.SetDataSource(eReport);

            // When the designer saves, the new bytes replace the template and the report is
            // regenerated from them.
            vm.DocSaved = (doc) =>
            {
                update_doc(doc);
                OpenReport();

            };
        }

        public void RloadTemplateFromExcel()
        {
            // Both times are formatted and parsed back to drop fractions of a second; a file
            // written at 10:15:30.700 against a workbook modified at 10:15:30 compares equal and
            // is not re-imported.
            if (File.Exists(TempFile) && eReport.PrintCore.ExcelPackageTmp != null)
            {
                var t_LastTm = DateTime.Parse(File.GetLastWriteTime(TempFile).ToString("yyyy-MM-dd HH:mm:ss"));
                var t_FileTm = DateTime.Parse(eReport.PrintCore.ExcelPackageTmp.Workbook.Properties.Modified.ToString("yyyy-MM-dd HH:mm:ss"));

                if (t_LastTm > t_FileTm)
                {
                    File.Copy(TempFile, TempFile_Copy, true);

                    // The template is read from the copy, not from `TempFile` itself.
                    update_doc(GetFileSrteam(TempFile_Copy));
                }
            }

            // The report is regenerated whether or not a newer template was found.
            OpenReport();
            Thread.Sleep(100);
        }

        void SaveAs(int format = 0)
        {

            // Format codes used by the toolbar: 4 for CSV, 5 for text, 100 for PDF; any other
            // value gets the xlsx filter and is passed to `DocumentFormat` unchanged, for example
            // 2 for Excel.
            string t_filter = "Excel(*.xlsx)|*.xlsx";
            if (format == 4)
                t_filter = "Csv(*.csv)|*.csv";
            else if (format == 5)
                t_filter = "Text(*.text)|*.text";
            else if (format == 100)
                t_filter = "PDF(*.pdf)|*.pdf";
            else
                t_filter = "Excel(*.xlsx)|*.xlsx";

            var dlg = new System.Windows.Forms.SaveFileDialog() { Filter = t_filter, FileName = $"{ReportBody.Name}" };


            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // PDF does not go through `SaveDocument`; it is exported directly from the
                // spreadsheet document.
                if (format == 100)
                {
                    this.Spreadsheet.Document.ExportToPdf(dlg.FileName);
                }
                else
                    Spreadsheet.Document.SaveDocument(dlg.FileName, new DevExpress.Spreadsheet.DocumentFormat(format));

                Messagebox.MessageYesNoAction("是否打开保存的文件", () =>
                {
                    System.Diagnostics.Process.Start(dlg.FileName);

                }, null);
            }
        }

        void update_doc(byte[] doc)
        {
            ReportBody.Doc = doc;
        }

        /// <summary>
        ///  刷新缩略图
        /// </summary>
        /// 
        void update_Thumbnail()
        {
            //刷新缩略图
            using (MemoryStream mstrem = new MemoryStream())
            {
                ImageExportOptions options = new ImageExportOptions(ImageFormat.Png);
                options.PageRange = "1";
                options.ExportMode = ImageExportMode.SingleFilePageByPage;


                // A separate link from the `LinkPrintable` property, so building the thumbnail
                // does not touch the preview's document.
                DevExpress.Xpf.Printing.LegacyPrintableComponentLink LinkPrintable = new DevExpress.Xpf.Printing.LegacyPrintableComponentLink(Spreadsheet.Document);

                LinkPrintable.CreateDocument(true);

                LinkPrintable.ExportToImage(mstrem, options);

                // Only page 1 is rendered, as PNG bytes, into the body's thumbnail.
                ReportBody.Thumbnail = mstrem.ToArray();
            }

        }

        byte[] GetFileSrteam(string file)
        {
            // Reads the whole file into memory; `FileMode.Open` throws if the file does not exist.
            using (FileStream fsSource = new FileStream(file, FileMode.Open))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    fsSource.CopyTo(ms);
                    return ms.ToArray();
                }

            }
        }
        #endregion

    }
}
