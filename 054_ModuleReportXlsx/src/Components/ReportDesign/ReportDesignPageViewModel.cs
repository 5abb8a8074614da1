/*
 * Hosts a DevExpress spreadsheet editor for designing one report. OpenReport loads report bytes
 * into the page's SpreadsheetControl, and the FileSave command serialises the current sheet to
 * xlsx bytes through DocMemory and passes them to whatever DocSaved holds. Every member that
 * touches the spreadsheet reaches it through the View cast to ReportDesignPage, so the view must
 * be attached before any of them is called.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Spreadsheet;
using Module.ReportXlsx.Common;
using OfficeOpenXml;
using System;
using System.IO;
using System.Windows;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Common;
using Module.ReportXlsx.Components.Configuration;
using Prism.Commands;

namespace Module.ReportXlsx.Components.ReportDesign
{
	public class ReportDesignPageViewModel : PageViewModel
	{
		private ReportFieldTreeViewModel _ReportFieldTree;
		private DelegateCommand _FileSave;
		private DevExpress.Xpf.Spreadsheet.SpreadsheetDocumentSource _documentSource;

		public ReportFieldTreeViewModel ReportFieldTree => _ReportFieldTree ?? (_ReportFieldTree = VmUnityFactor.Instance.NewReportFieldTree);

		public DelegateCommand FileSave =>
		                       _FileSave ?? (_FileSave = new DelegateCommand(() => { DocSaved?.Invoke(DocMemory()); }));

		public SpreadsheetControl Spreadsheet => page.Spreadsheet;

		/// <summary>
		/// Yields null when the view is missing or is not a ReportDesignPage, and Spreadsheet,
		/// OpenReport, DocMemory and Show then throw NullReferenceException.
		/// </summary>
		private ReportDesignPage page => this.View as ReportDesignPage;

		public ReportDesignPageViewModel(Unity.IUnityContainer Container) : base(Container)
		{
		}

		public Action<byte[]> DocSaved { get; set; }
		#region 加载查询

		/// <summary>
		/// 提供报表的二进制数据。
		/// </summary>
		/// <param name="reportBody">报表二进制数据。</param>
	public void OpenReport(byte[] reportBody)
		{
			try
			{
				page.Spreadsheet.LoadDocument(reportBody);
			}
			catch
			{
				// Any load failure, such as empty or non-spreadsheet bytes, is replaced by an
				// EPPlus workbook with one sheet named sheet1, so the designer still opens; an
				// exception from this second load is not caught.
				using (var excel = new ExcelPackage(new MemoryStream()))
				{
					excel.Workbook.Worksheets.Add("sheet1");
					reportBody = excel.GetAsByteArray();
				}

				page.Spreadsheet.LoadDocument(reportBody);
			}

			

		}

		public byte[] DocMemory()
		{
			using (var ms = new MemoryStream())
			{
				page.Spreadsheet.SaveDocument(ms, DocumentFormat.Xlsx);
				return ms.ToArray();
			}
		}

		public SpreadsheetDocumentSource DocumentSource
		{
			get => _documentSource;
			private set => SetProperty(ref _documentSource, value);
		}

		public void Show()
		{
			page.Show();
		}

		#endregion

	}
}
