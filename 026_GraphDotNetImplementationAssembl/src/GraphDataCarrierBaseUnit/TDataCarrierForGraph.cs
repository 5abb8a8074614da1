/*
 * Abstract base that holds every setting of one graph plus its list of series, and lets
 * descendants decide how series are built, coloured and copied. The constructor fills in defaults:
 * a 400 by 300 bar chart with a horizontal grid and a legend docked on the right. The convenience
 * overloads fill in the graph's current style or the next free colour, then pass on to the
 * abstract overloads. Assign turns this carrier into a copy of another: values and the X label
 * array are copied and each series goes through TSerie.GetCopy, while fonts stay shared and Image
 * and ViewPortScale keep their own values.
 */
using System.Collections.Generic;
using System.Drawing;
using GraphSeriesBaseUnit;
using GraphUtilityTypesUnit;
using Borland.Vcl;
using ReportTypesUnit;

namespace GraphDataCarrierBaseUnit
{
	/// <summary>
	/// Everything a graph shows: its series, the X labels, titles, axes, legend and background.
	/// </summary>
	public abstract class TDataCarrierForGraph
	{
		/// <summary>
		/// Protected counts with no logic here; Assign carries both over from the source.
		/// </summary>
		protected int FNoOfXValues;
		protected int FNoOfValuesInGraph;
		/// <summary>
		/// Created once and never replaced: Assign clears it in place, so a list obtained from
		/// SeriesList stays the live list of this carrier.
		/// </summary>
		private List<TSerie> FSeriesList = new List<TSerie>();

		/// <summary>
		/// Delphi's TObject.Free, which the audit units call on a carrier they replace.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		/// <summary>
		/// One backing field behind both GraphTitleFont and TitleTitleFont, so setting either name
		/// changes the font the other returns.
		/// </summary>
		private Font FGraphTitleFont;

		public List<TSerie> SeriesList
		{
			get { return FSeriesList; }
		}
		public TGraphStyle GraphStyle { get; set; }
		public bool GraphIn3D { get; set; }
		public int GraphWidth { get; set; }
		public int GraphHeight { get; set; }
		public double Divisor { get; set; }
		public double BarChartSpacing { get; set; }
		public string[] XAxisValues { get; set; }

		public string GraphTitle { get; set; }
		public Font GraphTitleFont
		{
			get { return FGraphTitleFont; }
			set { FGraphTitleFont = value; }
		}
		/// <summary>
		/// The title's font under the name the print units set it by.
		/// </summary>
		public Font TitleTitleFont
		{
			get { return FGraphTitleFont; }
			set { FGraphTitleFont = value; }
		}
		public TGraphAlignment TitleAlignment { get; set; }
		public TTitlePos TitlePosition { get; set; }
		public Color TitleColor { get; set; }
		public Color TitleColorTo { get; set; }
		public TGradientDirection TitleGradientDirection { get; set; }
		public string GraphFootTitle { get; set; }
		public Font GraphFootTitleFont { get; set; }

		public Color BackgrColor { get; set; }
		public Color BackgrColorTo { get; set; }
		public TGradientType BackgrGrType { get; set; }

		public string XAxisTitle { get; set; }
		public string YAxisTitle { get; set; }
		public Font XAxisTitleFont { get; set; }
		public Font YAxisTitleFont { get; set; }
		public double XAxisSize { get; set; }
		public double YAxisSize { get; set; }
		public TYAxisPos YAxisPosition { get; set; }
		public bool ShowVGrid { get; set; }
		public bool ShowHGrid { get; set; }

		public bool ShowLegend { get; set; }
		public bool LegendVisible { get; set; }
		public TLegendPos LegendPos { get; set; }
		public Color LegendColor { get; set; }
		public double LegendOpacity { get; set; }
		public double LegendBorderWidth { get; set; }
		public Color LegendBorderColor { get; set; }

		/// <summary>
		/// The image last rendered for a report canvas and the scale it was rendered for (cached by GraphNetFrameUnit).
		/// </summary>
		public TImage Image { get; set; }
		public TViewportDpiAndScale ViewPortScale { get; set; }

		/// <summary>
		/// Each carrier gets its own new Font objects. Members not set here keep their type
		/// defaults: GraphIn3D and ShowVGrid are false, Divisor, BarChartSpacing and the axis sizes
		/// are 0, and XAxisValues is null.
		/// </summary>
		protected TDataCarrierForGraph()
		{
			GraphStyle = TGraphStyle.Bar;
			GraphWidth = 400;
			GraphHeight = 300;
			GraphTitle = "";
			GraphTitleFont = new Font("Arial", 12f, FontStyle.Bold);
			TitleAlignment = TGraphAlignment.AlignCenter;
			TitlePosition = TTitlePos.In;
			TitleColor = Color.Black;
			TitleColorTo = Color.Black;
			GraphFootTitle = "";
			GraphFootTitleFont = new Font("Arial", 10f);
			BackgrColor = Color.White;
			BackgrColorTo = Color.White;
			BackgrGrType = TGradientType.NONE;
			XAxisTitle = "";
			YAxisTitle = "";
			XAxisTitleFont = new Font("Arial", 10f);
			YAxisTitleFont = new Font("Arial", 10f);
			YAxisPosition = TYAxisPos.Left;
			ShowHGrid = true;
			ShowLegend = true;
			LegendVisible = true;
			LegendPos = TLegendPos.Right;
			LegendColor = Color.White;
			LegendOpacity = 1;
			LegendBorderWidth = 1;
			LegendBorderColor = Color.Black;
		}

		public int NoOfSeries()
		{
			return FSeriesList.Count;
		}

		/// <summary>
		/// Indexes the list directly: an index outside 0 to NoOfSeries() - 1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public TSerie GetSerie(int index)
		{
			return FSeriesList[index];
		}

		/// <summary>
		/// Chosen by the descendant; SetDataSerieWithStrings without a colour calls it once for
		/// each series added.
		/// </summary>
		public abstract Color GetNextFreeColor();

		/// <summary>
		/// Adds a series of the graph's own style.
		/// </summary>
		public void SetDataSerie(string description, string unitString, double[] yValues)
		{
			// GraphStyle is read at call time, so a series added after the style changes takes the
			// new style.
			SetDataSerie(description, unitString, yValues, GraphStyle);
		}

		public abstract void SetDataSerie(string description, string unitString, double[] yValues, TGraphStyle graphStyle);

		/// <summary>
		/// Adds a series in the next free colour.
		/// </summary>
		public void SetDataSerieWithStrings(string aDescription, string aUnitStr, string[] aSerie, TGraphStyle aStyle)
		{
			SetDataSerieWithStrings(aDescription, aUnitStr, aSerie, aStyle, GetNextFreeColor());
		}

		public abstract void SetDataSerieWithStrings(string aDescription, string aUnitStr, string[] aSerie, TGraphStyle aStyle, Color aColor);

		public abstract TDataCarrierForGraph GetCopy();

		/// <summary>
		/// Takes over the settings of source and a copy of each of its series.
		/// </summary>
		public virtual void Assign(TDataCarrierForGraph source)
		{
			FNoOfXValues = source.FNoOfXValues;
			FNoOfValuesInGraph = source.FNoOfValuesInGraph;
			// Cleared first so the result holds exactly the source's series rather than both sets.
			FSeriesList.Clear();
			// GetCopy also clones each series' data array, so later edits to the source's values
			// don't reach this carrier.
			foreach (TSerie serie in source.SeriesList)
				FSeriesList.Add(serie.GetCopy());
			GraphStyle = source.GraphStyle;
			GraphIn3D = source.GraphIn3D;
			GraphWidth = source.GraphWidth;
			GraphHeight = source.GraphHeight;
			Divisor = source.Divisor;
			BarChartSpacing = source.BarChartSpacing;
			// A new array with the same strings, so replacing an X label in one carrier leaves the
			// other's as it was; null stays null.
			XAxisValues = source.XAxisValues == null ? null : (string[])source.XAxisValues.Clone();
			GraphTitle = source.GraphTitle;
			// Fonts are copied by reference: both carriers then use the same Font objects.
			GraphTitleFont = source.GraphTitleFont;
			TitleAlignment = source.TitleAlignment;
			TitlePosition = source.TitlePosition;
			TitleColor = source.TitleColor;
			TitleColorTo = source.TitleColorTo;
			TitleGradientDirection = source.TitleGradientDirection;
			GraphFootTitle = source.GraphFootTitle;
			GraphFootTitleFont = source.GraphFootTitleFont;
			BackgrColor = source.BackgrColor;
			BackgrColorTo = source.BackgrColorTo;
			BackgrGrType = source.BackgrGrType;
			XAxisTitle = source.XAxisTitle;
			YAxisTitle = source.YAxisTitle;
			XAxisTitleFont = source.XAxisTitleFont;
			YAxisTitleFont = source.YAxisTitleFont;
			XAxisSize = source.XAxisSize;
			YAxisSize = source.YAxisSize;
			YAxisPosition = source.YAxisPosition;
			ShowVGrid = source.ShowVGrid;
			ShowHGrid = source.ShowHGrid;
			ShowLegend = source.ShowLegend;
			LegendVisible = source.LegendVisible;
			LegendPos = source.LegendPos;
			LegendColor = source.LegendColor;
			LegendOpacity = source.LegendOpacity;
			LegendBorderWidth = source.LegendBorderWidth;
			LegendBorderColor = source.LegendBorderColor;
		}
	}
}
