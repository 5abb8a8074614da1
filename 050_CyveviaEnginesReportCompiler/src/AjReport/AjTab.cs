using System;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	/// <summary>
	/// Holds a left offset in both centimetres and printer dots; the two setters keep both fields
	/// in step, so assign through them rather than the fields.
	/// </summary>
	public class AjTab:ICloneable
	{
		internal double leftSpaceDpi;
		internal double leftSpaceCm;

		internal virtual double PrinterInfoCm
		{
			set
			{
				leftSpaceCm = value;
				leftSpaceDpi = AjPaperSize.getDpiFromCm(value);
			}
		}

		internal virtual double PrinterInfoDpi
		{
			set
			{
				leftSpaceCm = AjPaperSize.getCmFromDpi(value);
				leftSpaceDpi = value;
			}
		}

		internal virtual double PrinterLeftSpaceCm
		{
			get
			{
				return leftSpaceCm;
			}
		}

		internal virtual double PrinterLeftSpaceDpi
		{
			get
			{
				return leftSpaceDpi;
			}
		}

		/// <summary> Creates new AjTab </summary>
		public AjTab()
		{
		}

		/// <summary>
		/// Clone this instance.
		/// </summary>
		public virtual object Clone()
		{
			// The clone carries the same offset: both fields are copied from this instance.
			AjTab clone = new AjTab();
			clone.leftSpaceCm = leftSpaceCm;
			clone.leftSpaceDpi = leftSpaceDpi;
			return clone;
		}
	}

	/// <summary>
	/// Defines a tab in a paragraph.
	/// </summary>
	public class AjTabDefinition : ICloneable 
	{
		public const int LEFT_TAB = 0;
		public const int CENTER_TAB = 1;
		public const int RIGHT_TAB = 2;
		public const int DEC_TAB= 3;
		
		internal char decChar;
		/// <summary>
		/// The distance from the left margin.
		/// </summary>
		internal double positionCm;
		/// <summary>
		/// The tab type. Can be one of the following: LEFT_TAB, CENTER_TAB, RIGHT_TAB or DEC_TAB
		/// </summary>
		internal int tabType;

		public virtual int TabType
		{
			get
			{
				return tabType;
			}
		}
		public virtual double PositionCm
		{
			get
			{
				return positionCm;
			}
		}

		public virtual char DecChar
		{
			get
			{
				return decChar;
			}
		}
		

		/// <summary>
		/// Creates a new AjTabDefinition.
		/// </summary>
		public AjTabDefinition()
		{
			// Only the parameterless constructor sets the decimal character; the two-argument
			// constructor leaves it as the null char.
			decChar = ',';
			tabType = AjTabDefinition.LEFT_TAB;
			positionCm = 0.0;
		}
		/// <summary>
		/// Creates a new AjTabDefinition.
		/// </summary>
		/// <param name="tabJustify">
		/// the tab type. Can be one of the following: LEFT_TAB, CENTER_TAB, RIGHT_TAB or DEC_TAB.
		/// </param>
		/// <param name="pos">
		/// The distance from the left margin.
		/// </param>
		public AjTabDefinition(int tabJustify, double pos)
		{
			tabType     = tabJustify;
			positionCm = pos;
		}


		/// <summary>
		/// Clone this instance.
		/// </summary>
		public virtual object Clone()
		{
			// The decimal character is copied, so a clone holds the same char as this instance.
			AjTabDefinition clone = new AjTabDefinition(tabType, positionCm); 
			clone.decChar = decChar;
			return clone;
		}
	}
}
