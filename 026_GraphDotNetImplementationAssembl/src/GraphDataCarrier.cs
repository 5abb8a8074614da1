/*
 * Extends the base graph data carrier with axis settings, colors, subtitle and legend options,
 * extra series kinds (bubble, candle, Gantt) and trend curves. Plain series enter through
 * SetDataSerieWithStrings, which pads every series in SeriesList with zeros to a common length and
 * records that length in FNoOfXValues and FNoOfValuesInGraph. Colors for new series come from a
 * fixed palette walked by GetNextFreeColor, whose position is state kept between calls. GetCopy
 * builds a fresh carrier, and Assign copies settings, axes as new objects and trend curves as
 * shared references from another carrier.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using GraphDataCarrierBaseUnit;
using GraphUtilityTypesUnit;
namespace GraphDotNetImplementationAssembly
{
	public class GraphDataCarrier : TDataCarrierForGraph
	{
		private GraphAxis _xAxis;
		public GraphAxis DefaultXAxis
		{
			get { return _xAxis; }
		}
		private GraphAxis _yAxis;
		public GraphAxis DefaultYAxis
		{
			get { return _yAxis; }
		}
		private List<GraphAxis> _axisList = new List<GraphAxis>();
		public List<GraphAxis> AxisList
		{
			get { return _axisList; }
		}
		public TColorSet ColorSet { get; set; }
		public bool UseGradient { get; set; }
		/// <summary>
		/// Position in _defaultColors of the next color GetNextFreeColor hands out; Assign copies
		/// it, so a copy continues the same color sequence.
		/// </summary>
		private int _colorIndex;
		public double BubbleSizeMin { get; set; }
		public double BubbleSizeMax { get; set; }
		public TGraphAlignment SubTitleAlignment { get; set; }
		public TTitlePos SubTitlePosition { get; set; }
		public TGradientDirection SubTitleGradientDirection { get; set; }
		public Color SubTitleColor { get; set; }
		public Color SubTitleColorTo { get; set; }
		/// <summary>
		/// Trend curves added by AddTrend; held as object and returned by index through
		/// GetSpecialCurve.
		/// </summary>
		private List<Object> _specialCurves = new List<object>();
		public double Dpi { get; set; }
		public LegendOrientationTypes LegendOrientation { get; set; }
		public String LegendTitle { get; set; }
		public double BarColumnSize { get; set; }
		private Color[] _defaultColors = new Color[] { Color.FromArgb(38,113,170), Color.FromArgb(206,131,25), Color.Green, Color.Red, Color.Yellow, Color.Purple, Color.Fuchsia, Color.Lime, Color.Aqua, Color.FromArgb(158,194,35) };

		public GraphDataCarrier()
		{
			ColorSet = TColorSet.PELTAVEL_GRAPH_SET;
			UseGradient = false;
			BubbleSizeMin = 5.0;
			BubbleSizeMax = 40.0;
			SubTitlePosition = TTitlePos.Out;
			SubTitleAlignment = TGraphAlignment.AlignCenter;
			Dpi = 96;
			BarColumnSize = 1;
			_xAxis = new GraphAxis("", AxisTypes.XAxis);
			_yAxis = new GraphAxis("", AxisTypes.YAxis);
			LegendOrientation = LegendOrientationTypes.LegendOrientationVertical;
			LegendTitle = "";
			_colorIndex = 0;
		}
		public override Color GetNextFreeColor()
		{
			// Returns the current palette entry and advances, wrapping to the start after the last
			// one: with ten colors, calls return indices 0 through 9 and the eleventh call returns
			// index 0 again.
			Color result = _defaultColors[_colorIndex];
			_colorIndex++;
			if(_colorIndex > _defaultColors.GetUpperBound(0))
			{
				_colorIndex = _defaultColors.GetLowerBound(0);
			}
			return result;		
		}
//----------------------------------------
		public override void SetDataSerie(string description, string unitString, double[] yValues, TGraphStyle graphStyle)
		{
			// Each value is turned into text so the shared string path can parse it back and apply
			// its padding rules.
			var sa = new string[yValues.Length];
			for(int i = 0; i < yValues.Length; i++)
			{
				sa[i] = yValues[i].ToString();
			}
			// Each call takes the next palette color and passes empty axis names, so the series
			// keeps its default axes.
			SetDataSerieWithStrings(description, unitString, sa, graphStyle, GetNextFreeColor(), "", "");
		}
		public void SetBubbleSerie(string description, string unitString, double[] yValues, double[] bubbleSizes)
		{
			// Bubble, candle and Gantt series are appended directly, skipping the length padding
			// and count updates done for plain series.
			SeriesList.Add(new GraphSeriesBubble(description, unitString, yValues, bubbleSizes));
		}
		public void SetCandleSerie(string description, string unitString, double[] x, double[] hi, double[] low, double[] open, double[] close)
		{
			SeriesList.Add(new GraphSeriesCandle(description, unitString, x, hi, low, open, close ));
		}
		public void SetGanttSerie(string description, string unitString, DateTime[] hi, DateTime[] low)
		{
			// The Gantt constructor takes low before hi, so the arguments are passed in its order
			// rather than this method's.
			SeriesList.Add(new GraphSeriesGantt(description, unitString, low, hi));
		}
//--------------------------------------------------
		public double GetBubbleSizeValue(int serie, int index)
		{
			// Throws InvalidCastException when the series at that position is not a bubble series.
			GraphSeriesBubble serieData = (GraphSeriesBubble)GetSerie(serie);
			return serieData.BubbleSizeData[index];
		}//end function 
//--------------------------------------------------
		public void AddTrend(string description, double[] xValues, double[] yValues, int order, GraphTrendTypes trendType)
		{
			var trend = new GraphTrend(description, xValues, yValues, order, trendType);
			_specialCurves.Add(trend);
		}
//--------------------------------------------------
		public int GetNumberOfSpecialCurves()
		{
			return _specialCurves.Count;
		}
//--------------------------------------------------
		public object GetSpecialCurve(int index)
		{
			object result = null;
			// An index outside 0 to Count-1 yields null rather than throwing.
			if((index < _specialCurves.Count) && (index >= 0))
			{
				result = _specialCurves[index];
			}
			return result;
		}
//--------------------------------------------------
		public override TDataCarrierForGraph GetCopy()
		{
			TDataCarrierForGraph result = new GraphDataCarrier();
			result.Assign(this);
			return result;
		}
//--------------------------------------------------
		public override void Assign(TDataCarrierForGraph source)
		{
			base.Assign(source);
			// Source must be a GraphDataCarrier; any other carrier type throws
			// InvalidCastException here.
			GraphDataCarrier s = (GraphDataCarrier)source;
			ColorSet = s.ColorSet;
			UseGradient = s.UseGradient;
			BubbleSizeMin = s.BubbleSizeMin;
			BubbleSizeMax = s.BubbleSizeMax;
			SubTitlePosition = s.SubTitlePosition;
			SubTitleAlignment = s.SubTitleAlignment;
			Dpi = s.Dpi;
			SubTitleGradientDirection = s.SubTitleGradientDirection;
			SubTitleColor = s.SubTitleColor;
			SubTitleColorTo = s.SubTitleColorTo;
			LegendOrientation = s.LegendOrientation;
			LegendTitle = s.LegendTitle;
			// The default axes are overwritten field by field in place, so references to
			// DefaultXAxis and DefaultYAxis held elsewhere stay valid.
			DefaultXAxis.Assign(s.DefaultXAxis);
			DefaultYAxis.Assign(s.DefaultYAxis);
			AxisList.Clear();
			_colorIndex = s._colorIndex;
			BarColumnSize = s.BarColumnSize;
			for(int i = 0; i < s.AxisList.Count; i++)
			{
				// Each extra axis is rebuilt as a new GraphAxis, so the two carriers hold separate
				// axis objects.
				var axis = new GraphAxis(s.AxisList[i].Name, s.AxisList[i].AxisType);
				axis.Assign(s.AxisList[i]);
				AxisList.Add(axis);
			}
			_specialCurves.Clear();
			// Trend objects are added by reference, so both carriers point to the same GraphTrend
			// instances.
			for(int i = 0; i < s.GetNumberOfSpecialCurves(); i++)
			{
				this._specialCurves.Add(s.GetSpecialCurve(i));
			}
		}
//--------------------------------------------------
		public void SetDataSerieWithStrings(string aDescription, string aUnitStr, string[] aSerie, TGraphStyle aStyle, Color aColor, 
			string XAxisName, string YAxisName)
		{
			// An empty string array adds nothing and leaves all counts unchanged.
			if (aSerie.Length > 0)
			{
				// Target length is the longest of the new data and all existing series: adding 3
				// values while a series of 5 exists gives max = 5.
				int max = aSerie.Length;
				for (int i = 0; i < SeriesList.Count; i++)
				{
					max = max < GetSerie(i).GetNoOfData() ? GetSerie(i).GetNoOfData() : max;
				}//end for
				FNoOfXValues = max;
				FNoOfValuesInGraph = max;
				double[] _serie = new double[max];
				// Positions past the end of the input, and any text Double.Parse rejects, become
				// 0; for example {"1","x"} with max 4 gives {1,0,0,0}.
				for (int j = 0; j <= max - 1; j++)
				{
					try
					{
						if (j < aSerie.Length)
							_serie[j] = Double.Parse( aSerie[j]);
						else
							_serie[j] = 0;
					}
					catch
					{
						_serie[j] = 0;
					}
				}
				if(SeriesList.Count > 0)
				{
					// Existing series shorter than max get trailing zeros, so after the call every
					// series has max values.
					for (int k = 0; k < SeriesList.Count; k++)
					{
						if (GetSerie(k).GetNoOfData() < max)
						{
							var datalist = new List<double>( GetSerie(k).GetData() );
							for(int j = GetSerie(k).GetNoOfData(); j < max; j++ )
							{
								datalist.Add(0);
							}//end for each
							(GetSerie(k) as GraphSeries).SetData(datalist.ToArray());
						}
					}//end for each
				}
				// The given color is written to both ChartColor and Color, replacing the Chocolate
				// color the series constructor passes to its base.
				var serie = new GraphSeries(aDescription, aUnitStr, aStyle, _serie);
				serie.ChartColor = aColor;
				serie.Color = aColor;
				// A blank or whitespace-only name leaves the axis name at its empty default.
				if(!XAxisName.Trim().Equals(""))
				{
					serie.AxisX = XAxisName;
				}
				if(!YAxisName.Trim().Equals(""))
				{
					serie.AxisY = YAxisName;
				}
				SeriesList.Add(serie);
			}
		}
//----------------------------------------------
		public override void SetDataSerieWithStrings(string aDescription, string aUnitStr, string[] aSerie, TGraphStyle aStyle, Color aColor)
		{
			// Base-class entry point; passes empty axis names so the series stays on the default
			// axes.
			SetDataSerieWithStrings(aDescription, aUnitStr, aSerie, aStyle, aColor, "", "");
		}
	}//end class
}//end namespace
