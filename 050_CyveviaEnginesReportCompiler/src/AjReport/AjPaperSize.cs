using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Cyvevia.Engines.ReportCompiler.AjReport {
	/// <summary>
	/// Sizes are stored portrait in cm, with the array index equal to the paper-size constant.
	/// Landscape swaps width and height on read.
	/// </summary>
	public class AjPaperSize {
		
		public const int DPI = 72;
		public const int PT = 72;
		public const int TWIPS = 1440;
		
		public static double MM = 25.4;
		public static double CM = 2.54;
		
		public const int CUSTOM = - 1;
		public const int A3 = 0;
		public const int A4 = 1;
		public const int LETTER = 2;
		public const int LEGAL = 3;
		public const int A5 = 4;
		
		private static readonly double[] widths = new double[]{29.7, 21f, 21.59, 21.59, 14.8};
		private static readonly double[] heights = new double[]{42f, 29.7, 27.94, 35.56, 21f};
		
		private int paperSize;
		private double width;
		private double height;
		private bool landscape;
		private bool internalCall;
		
		public virtual double WidthCm
		{
			get {
				// The internalCall flag stops WidthCm and HeightCm from recursing into each other
				// while one reads the other's unswapped value.
				if (!internalCall && landscape && paperSize != CUSTOM)
				{
					internalCall = true;
					double h = this.HeightCm;
					internalCall = false;
					return h;
				}

				switch (paperSize) {
					case CUSTOM:
						return width;
					default:
						return widths[paperSize];
				}
			}
		}
		
		public virtual double HeightCm
		{
			get
			{
				if (!internalCall && landscape && paperSize != CUSTOM)
				{
					internalCall = true;
					double w = this.WidthCm;
					internalCall = false;
					return w;
				}

				switch (paperSize)
				{
					case CUSTOM:
						return height;
					default:
						return heights[paperSize];
				}
			}
		}
		
		public virtual double WidthDpi
		{
			get
			{
				return this.WidthCm / CM * DPI;
			}
		}
		
		public virtual double HeightDpi
		{
			get
			{
				return this.HeightCm / CM * DPI;
			}
		}
		
		
		public virtual double Height
		{
			get
			{
				return height;
			}
		}

		public virtual bool Landscape
		{
			get
			{
				if (paperSize != CUSTOM)
				{
					return landscape;
				}
				// Custom sizes ignore the landscape flag and derive orientation from the stored
				// dimensions.
				return height < width;
			}
		
			set
			{
				this.landscape = value;
			}
		}
		
		public virtual double Width
		{
			get
			{
				return width;
			}

		}

		public AjPaperSize(int size)
		{
			setPaperSize(size);
		}
		
		private int determinePaperSize(double width, double height)
		{
		int i;
			for (i = 0; i < widths.Length; i++)
			{
				// Matching uses exact double equality in either orientation, so 21.0 x 29.69
				// counts as custom.
				if ((width == widths[i] && height == heights[i]) || (height == widths[i] && width == heights[i]))
				{
					return i;
				}
			}
			return CUSTOM;
		}
		
		public virtual void  setPaperSize(double width, double height)
		{
			this.paperSize = determinePaperSize(width, height);
			if (paperSize == CUSTOM)
			{
				this.width = width;
				this.height = height;
				landscape = false;
			}
			else
			{
				this.width = 0;
				this.height = 0;
				// Standard sizes drop the stored dimensions and keep only the orientation.
				landscape = height < width;
			}
		}

		public virtual void  setPaperSize(int size)
		{
			// Indexes outside 0..4, including CUSTOM, fall back to A4. The previous width, height
			// and landscape values are kept.
			if (0 <= size && size < 5)
			{
				this.paperSize = size;
			}
			else
			{
				this.paperSize = A4;
			}
		}
		
		public virtual int getPaperSize()
		{
			return this.paperSize;
		}

		/*******
		* returns the value in dpi exactly (floor might be used to work with the value)
		*/
		
		internal static double getDpiFromCm(double cm)
		{
			// At 72 points per inch, 2.54 cm gives 72.
			return cm / CM * DPI;
		}
		
		/*******
		* returns the value in cm exactly (floor might be used to work with the value)
		*/
		
		internal static double getCmFromDpi(double dpi)
		{
			return dpi * CM / DPI;
		}
		
		internal static double getCmFromPt(double pt)
		{
			return pt * CM / PT;
		}
		
		/*******
		* returns the value in cm exactly (floor might be used to work with the value)
		*/
		
		internal static double getCmFromInch(double inch)
		{
			return (double) inch * CM;
		}
		
		/*******
		* returns the value in cm exactly (floor might be used to work with the value)
		*/
		
		internal static double getCmFromHundredsOfInch(double inch)
		{
			return (double) inch * CM / 100;
		}
		
		/*******
		* returns the value in cm exactly (floor might be used to work with the value)
		*/
		
		internal static double getCmFromMm(double mm)
		{
			return (double) mm / MM * CM;
		}
		
		/*******
		* returns the value in twips exact
		*/
		
		
		internal static int getTwipsFromCm(double cm)
		{
			return (int) Math.Round((double) ((cm / CM * TWIPS)));
		}
		
		/*******
		* returns the value in twips exact
		*/
		
		internal static int getTwipsFromDpi(double dpi)
		{
			return (int) Math.Round((double) ((dpi * TWIPS / DPI)));
		}
		
		/*******
		* returns the value in twips exact
		*/
		
		internal static int getTwipsFromPt(double pt)
		{
			return (int) Math.Round((double) ((pt * TWIPS / PT)));
		}
		
		internal static int getDpiFromPt(double pt)
		{
			// DPI and PT are both 72, so this only rounds to an integer. It is used for page
			// offsets, so fractional points are lost.
			return (int) Math.Round((double) ((pt * DPI / PT)));
		}
		
		/*******
		* returns the value in pt exact
		*/
		
		internal static int getPtFromCm(double cm)
		{
			return (int) Math.Round((double) ((cm * PT / CM)));
		}
		
		/*******
		* returns the value in pt exact
		*/
		
		internal static int getPtFromMm(double mm)
		{
			return (int) Math.Round((double) ((mm * PT / MM)));
		}
		
		/*******
		* returns the value in pt exact
		*/
		
		internal static int getPtFromInch(double inch)
		{
			return (int) Math.Round((double) ((inch * PT)));
		}
		
		/*******
		* returns the value in pt exact
		*/
		
		internal static int getPtFromDpi(double dpi)
		{
			return (int) Math.Round((double) ((dpi * PT / DPI)));
		}
		
		internal static double getInchFromCm(double cm)
		{
			return (double) (cm / CM);
		}
	}
}
