/*
 * Asks for conversion settings only when needed. When none of the listed flags apply, ShowFrom
 * returns true at once. Otherwise it shows a modal 700×600 non-resizable editor. "应用" applies the
 * team and borrow settings and yields true. "关闭" or closing the window yields false.
 */
using System.Windows;
using System.Collections.Generic;
using DevExpress.Xpf.Editors;
using DevExpress.Spreadsheet;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using AlriVik.Frame.EditForm;


namespace Module.JalleRix.Common.Found
{
	public static class FoundAdvConversionExtensions
	{	
		public static bool ShowFrom(this FoundAdvConversion fc)
		{
			if (!fc.HaveTeam && !fc.HaveNumberSort && !fc.IsPercentSign && !(fc.Is系统Sign && fc.IsItmesHasPercentSign)&& !fc.BorrowFound )
			{
				return true;
			}
			var page = new FoundAdvConvPage(fc);
			page.CreateUI();
			var sdir = new EditPanel(page)
			{
				Caption = "定额参数设置"
			};

			sdir.CreateRCmd("应用", (dia) =>
			{
				page.TeamItems();
				page.RecordBorrowFoundMap();
				dia.Close();
				dia.DialogResult = true;
			});

			sdir.CreateRCmd("关闭", (dia) =>
			{
				dia.Close();
			});

			sdir.ToForm(700, 600, ResizeMode.NoResize).ShowDialog();
			return sdir.DialogResult.GetValueOrDefault();
		}
	}
}
