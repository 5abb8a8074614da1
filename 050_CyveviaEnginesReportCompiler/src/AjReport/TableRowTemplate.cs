using System;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	
	/// <summary> This class is a template for a table row.
	/// </summary>
	internal class TableRowTemplate:AjBaseTemplate
	{
		/// <summary>
		/// The background colour is applied only when useBgColor is true.
		/// </summary>
		internal bool useBgColor;
		internal System.Drawing.Color bgColor;
		
		public TableRowTemplate(System.String name):base(name)
		{
			useBgColor = false;
		}
	}
}
