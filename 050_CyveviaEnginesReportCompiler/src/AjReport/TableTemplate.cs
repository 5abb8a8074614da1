/*
 * Holds table-level style: width, optional background, break and keep-with-next flags, left margin
 * and a master page style name.
 */
using System;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	
	/// <summary> This class is a template for a table.
	/// </summary>
	internal class TableTemplate:AjBaseTemplate
	{
		internal double width;
		internal bool useBgColor;
		internal System.Drawing.Color bgColor;
		internal bool breakBefore;
		internal bool keepWithNext;
		internal bool breakBetweenRows;
		internal double leftMargin;
		internal System.String masterPageStyle;
		
		public TableTemplate(System.String name):base(name)
		{
			useBgColor = false;
			breakBefore = false;
			keepWithNext = false;
			// Starts true, while the other flags start false.
			breakBetweenRows = true;
			leftMargin = 0;
		}
	}
}
