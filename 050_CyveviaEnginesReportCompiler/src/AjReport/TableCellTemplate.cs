/*
 * Holds one table cell's style: padding and border width per side in points, a colour per side, an
 * optional background and a vertical alignment code. The four set methods parse the same input
 * shape for each side, so any change to the parsing has to be made in all four.
 */
using System;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	
	/// <summary> Sample design for java template creation
	/// This class is a template for a table cell.
	/// </summary>
	/// <version>  $Revision: 1.4 $
	/// </version>
	internal class TableCellTemplate:AjBaseTemplate
	{
		public const int TOP_JUSTIFY = 0;
		public const int CENTER_JUSTIFY = 1;
		public const int BOTTOM_JUSTIFY = 2;
		
		/// <summary>
		/// A value of -1 in a pad or border field marks a side whose value was absent or "none".
		/// </summary>
		internal double leftPadPt;
		internal double leftBorderPt;
		internal double topPadPt;
		internal double topBorderPt;
		internal double rightPadPt;
		internal double rightBorderPt;
		internal double bottomPadPt;
		internal double bottomBorderPt;
		internal System.Drawing.Color leftColor;
		internal System.Drawing.Color topColor;
		internal System.Drawing.Color rightColor;
		internal System.Drawing.Color bottomColor;
		internal System.Drawing.Color bgColor;
		/// <summary>
		/// bgColor applies only when this is true; it is false after construction.
		/// </summary>
		internal bool useBgColor;
		internal int verticalJustify;
		
		public TableCellTemplate(System.String name):base(name)
		{
			useBgColor = false;
		}
		
		internal virtual void setLeftValues(System.String pad, System.String border)
		{
			// A null pad becomes -1; otherwise getPt converts the text.
			leftPadPt = pad == null ? - 1:XmlToAjReport.getPt(pad);
			// A missing border and an explicit "none" both give width -1, but the colours differ:
			// Black for missing and Color.Empty for none, so the two cases stay distinguishable.
			if (border == null)
			{
				leftBorderPt = - 1;
				leftColor = System.Drawing.Color.Black;
			}
			else if (border.Equals("none"))
			{
				leftBorderPt = - 1;
				leftColor = System.Drawing.Color.Empty;
			}
			else
			{
				// The width is the text before the first space. The colour starts two characters
				// after the last space, so one character after that space is skipped and the rest
				// is read as a decimal int. A tail of "#255" gives 255, which FromArgb reads as a
				// packed ARGB value with alpha 0 and blue 255.
				int i = border.IndexOf(" ");
				leftBorderPt = XmlToAjReport.getPt(border.Substring(0, (i) - (0)));
				i = border.LastIndexOf(" ") + 2;
				leftColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(border.Substring(i)));
			}
		}
		
		/// <summary>
		/// Same parsing as setLeftValues, applied to the top side.
		/// </summary>
		internal virtual void setTopValues(System.String pad, System.String border)
		{
			topPadPt = pad == null ? - 1:XmlToAjReport.getPt(pad);
			if (border == null)
			{
				topBorderPt = - 1;
				topColor = System.Drawing.Color.Black;
			}
			else if (border.Equals("none"))
			{
				topBorderPt = - 1;
				topColor = System.Drawing.Color.Empty;
			}
			else
			{
				int i = border.IndexOf(" ");
				topBorderPt = XmlToAjReport.getPt(border.Substring(0, (i) - (0)));
				i = border.LastIndexOf(" ") + 2;
				topColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(border.Substring(i)));
			}
		}
		
		/// <summary>
		/// Same rules again, for the right side.
		/// </summary>
		internal virtual void setRightValues(System.String pad, System.String border)
		{
			rightPadPt = pad == null?- 1:XmlToAjReport.getPt(pad);
			if (border == null)
			{
				rightBorderPt = - 1;
				rightColor = System.Drawing.Color.Black;
			}
			else if (border.Equals("none"))
			{
				rightBorderPt = - 1;
				rightColor = System.Drawing.Color.Empty;
			}
			else
			{
				int i = border.IndexOf(" ");
				rightBorderPt = XmlToAjReport.getPt(border.Substring(0, (i) - (0)));
				i = border.LastIndexOf(" ") + 2;
				rightColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(border.Substring(i)));
			}
		}
		
		internal virtual void  setBottomValues(System.String pad, System.String border)
		{
			bottomPadPt = pad == null?- 1:XmlToAjReport.getPt(pad);
			if (border == null)
			{
				bottomBorderPt = - 1;
				bottomColor = System.Drawing.Color.Black;
			}
			else if (border.Equals("none"))
			{
				bottomBorderPt = - 1;
				bottomColor = System.Drawing.Color.Empty;
			}
			else
			{
				int i = border.IndexOf(" ");
				bottomBorderPt = XmlToAjReport.getPt(border.Substring(0, (i) - (0)));
				i = border.LastIndexOf(" ") + 2;
				bottomColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(border.Substring(i)));
			}
		}
	}
}
