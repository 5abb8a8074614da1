using System;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	
	/// <summary> This class is a template for a table column.
	/// </summary>
	internal class TableColumnTemplate:AjBaseTemplate
	{
		/// <summary>
		/// Values for adjustWidthState.
		/// </summary>
		public const int NOTHING = 0;
		public const int ADD_TO = 1;
		
		internal bool useBgColor;
		internal System.Drawing.Color bgColor;
		internal double width;
		internal int adjustWidthState;
		
		public TableColumnTemplate(System.String name):base(name)
		{
			useBgColor = false;
		}
	}
}
