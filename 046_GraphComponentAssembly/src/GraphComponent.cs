/*
 * Builds a chart image from a GraphDataCarrier by driving a C1 WPF chart, then hands the result
 * out as a PNG or BMP file, a bitmap, the live canvas, or a modal window. The constructor wires a
 * fixed visual tree once: a canvas holding a one-column, three-row grid with the chart, a title
 * and a sub-title. SetData must run before any output method, because it fills that tree, sets the
 * chart type and the graph3D and dpi fields, and rebuilds every series. The output methods all
 * measure and arrange the same shared canvas at chart width by chart height plus both title
 * heights.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using C1.WPF;
using C1.WPF.C1Chart;
using C1.WPF.C1Chart.Extended;

using GraphDotNetImplementationAssembly;

namespace GraphComponentAssembly {
	/// <summary>
	/// Implements IGraphComponent; one instance owns one chart and one canvas, so every output
	/// method reflects the most recent SetData call.
	/// </summary>
	public class GraphComponent : IGraphComponent {
	
		// declaration
		private bool graph3D;

		/// <summary>
		/// Chart, legend, grid, titles and canvas live for the whole object and are reused across
		/// SetData calls rather than rebuilt.
		/// </summary>
		private C1.WPF.C1Chart.C1Chart chart = new C1.WPF.C1Chart.C1Chart();
		private C1.WPF.C1Chart.C1ChartLegend legend = new C1.WPF.C1Chart.C1ChartLegend();
		
		/// <summary>
		/// Root element that every output method measures, renders or returns; it holds only the
		/// grid.
		/// </summary>
		private Canvas canvas = new Canvas();
		private Grid grid = new Grid();
		private TextBlock title = new TextBlock();
		private TextBlock subTitle = new TextBlock();

		/// <summary>
		/// Target resolution for CreateBitmap; 96 means one pixel per device-independent unit until
		/// SetData copies the carrier's Dpi.
		/// </summary>
		private double dpi = 96;

		// constructor
		public GraphComponent()
		{
			// The legend starts as a chart child; SetData later adds or removes it according to
			// ShowLegend.
			chart.Children.Add(legend);
			BarColumnOptions.SetRadiusX(this.chart, 2);
			BarColumnOptions.SetRadiusY(this.chart, 2);
			
			// Three rows hold the title, the sub-title and the chart; SetTitlePositions later
			// reorders them by changing only the row index of each element.
			ColumnDefinition columnDefGrid = new ColumnDefinition();
			grid.ColumnDefinitions.Add(columnDefGrid);
			RowDefinition rowDefGrid1 = new RowDefinition();
			grid.RowDefinitions.Add(rowDefGrid1);
			RowDefinition rowDefGrid2 = new RowDefinition();
			grid.RowDefinitions.Add(rowDefGrid2);
			RowDefinition rowDefGrid3 = new RowDefinition();
			grid.RowDefinitions.Add(rowDefGrid3);

			grid.Children.Add(chart);
			Grid.SetColumn(chart, 0);
			// The starting layout puts the chart below both titles, the same order
			// SetTitlePositions uses when both titles are In.
			Grid.SetRow(chart, 2);

			// Copies whatever background the chart has at construction; SetData later paints the
			// grid behind everything instead.
			title.Background = chart.Background;
			// A height of zero keeps an untitled graph from reserving space; SetHeightTextblock
			// replaces it once text is known.
			title.Height = 0;
			title.Text = String.Empty;
			grid.Children.Add(title);
			Grid.SetColumn(title, 0);
			Grid.SetRow(title, 0);

			subTitle.Background = chart.Background;
			subTitle.Height = 0;
			subTitle.Text = String.Empty;
			grid.Children.Add(subTitle);
			Grid.SetColumn(subTitle, 0);
			Grid.SetRow(subTitle, 1);

			canvas.Children.Add(grid);
		}

		//--------------------------------------------------------------------------------------------------
		public void SetData(GraphDataCarrier dataCarrier)
		{
			// Only sizes in the range (0, 2] reach the chart; 0, negative or larger values leave
			// the current bar width.
			if ((dataCarrier.BarColumnSize > 0) && (dataCarrier.BarColumnSize <= 2))
				BarColumnOptions.SetSize(chart, dataCarrier.BarColumnSize);

			// Axis setup runs only when at least one series exists, so a carrier with no series
			// keeps the chart's current axes.
			if (dataCarrier.NoOfSeries() > 0)
			{
				SetAxisProperties(dataCarrier.DefaultXAxis, chart.View.AxisX);
				SetAxisProperties(dataCarrier.DefaultYAxis, chart.View.AxisY);
               
				
				// A zero size means keep the chart's own margin for that side; only bottom (X
				// axis) and left (Y axis) are ever overridden, top and right stay as they were.
				if (dataCarrier.XAxisSize != 0 || dataCarrier.YAxisSize != 0)
				{

					Thickness marg = chart.View.Margin;
					if (dataCarrier.XAxisSize != 0)
						marg.Bottom = dataCarrier.XAxisSize;
					if (dataCarrier.YAxisSize != 0)
						marg.Left = dataCarrier.YAxisSize;
					chart.View.Margin = marg;
				}

				// Extra axes are added before any series is built, because
				// SetCommonSettingsOnSeries binds a series to an axis only if CheckAxisExist finds
				// it by name here.
				for (int i = 0; i < dataCarrier.AxisList.Count; i++)
				{
					Axis ax = new Axis();
					chart.View.Axes.Add(ax);
					SetAxisProperties(dataCarrier.AxisList[i], ax);
				}
			}

			// Each title height must be computed from its text and font before chart.Height is
			// derived below.
			title.Text = dataCarrier.GraphTitle;
			SetFont(dataCarrier.GraphTitleFont, title);
			SetHeightTextblock(title);
            
			// The carrier's alignment value is cast straight to the WPF enum, so its numbering
			// must match TextAlignment.
			title.TextAlignment = (TextAlignment)dataCarrier.TitleAlignment;
			title.Foreground = SetSuitableBrush(dataCarrier.TitleColor, dataCarrier.TitleColorTo, dataCarrier.TitleGradientDirection);

			subTitle.Text = dataCarrier.GraphFootTitle;
			SetFont(dataCarrier.GraphFootTitleFont, subTitle);
			SetHeightTextblock(subTitle);
			subTitle.TextAlignment = (TextAlignment)dataCarrier.SubTitleAlignment;
			subTitle.Foreground = SetSuitableBrush(dataCarrier.SubTitleColor, dataCarrier.SubTitleColorTo, dataCarrier.SubTitleGradientDirection);

			// Rows are assigned after both heights are known; the layout depends only on the
			// In/Out pair.
			SetTitlePositions(dataCarrier.TitlePosition, dataCarrier.SubTitlePosition);

			chart.Width = dataCarrier.GraphWidth;
			// The chart takes what is left of the requested height, e.g. GraphHeight 300 with a
			// 34-unit title and a 24-unit sub-title gives a chart 242 high, so the whole canvas
			// stays 300.
			chart.Height = dataCarrier.GraphHeight - title.Height - subTitle.Height;

			// Background colors go on the grid rather than the chart, so one brush or gradient
			// spans the titles and the plot area together.
			chart.Background = new SolidColorBrush(GraphUtils.ColorToColor(System.Drawing.Color.Empty));
			grid.Background = SetSuitableBrush(dataCarrier.BackgrColor, dataCarrier.BackgrColorTo, dataCarrier.BackgrGrType);

			chart.View.AxisX.Title = dataCarrier.XAxisTitle;
			chart.View.AxisY.Title = dataCarrier.YAxisTitle;
			chart.Data.ItemNames = dataCarrier.XAxisValues;

			SetFont(dataCarrier.XAxisTitleFont, chart.View.AxisX);
			SetFont(dataCarrier.YAxisTitleFont, chart.View.AxisY);

			// Grid lines are switched off by a zero stroke thickness; when shown they use the
			// thickness from the carrier's default axis, not the value SetAxisProperties copied
			// earlier.
			chart.View.AxisX.MajorGridStrokeThickness = dataCarrier.ShowVGrid ? dataCarrier.DefaultXAxis.MajorGridStrokeThickness : 0;
			chart.View.AxisY.MajorGridStrokeThickness = dataCarrier.ShowHGrid ? dataCarrier.DefaultYAxis.MajorGridStrokeThickness : 0;

			// Two separate flags: LegendVisible hides the legend while WPF still reserves its
			// layout space, whereas ShowLegend below adds or removes it from the chart entirely.
			legend.Visibility = dataCarrier.LegendVisible ? Visibility.Visible : Visibility.Hidden;
			legend.Orientation = (dataCarrier.LegendOrientation == LegendOrientationTypes.LegendOrientationHorizontal) ? System.Windows.Controls.Orientation.Horizontal : System.Windows.Controls.Orientation.Vertical;
			legend.Background = new SolidColorBrush(GraphUtils.ColorToColor(dataCarrier.LegendColor));
			legend.Title = dataCarrier.LegendTitle;
			// Opacity outside [0, 1] is ignored and the legend keeps its previous opacity.
			if (dataCarrier.LegendOpacity >= 0 && dataCarrier.LegendOpacity <= 1)
				legend.Opacity = dataCarrier.LegendOpacity;
			legend.BorderThickness = new Thickness(dataCarrier.LegendBorderWidth);
			legend.BorderBrush = new SolidColorBrush(GraphUtils.ColorToColor(dataCarrier.LegendBorderColor));

			// The Contains checks keep the legend from being added twice or removed when absent,
			// so repeated SetData calls are harmless here.
			if (dataCarrier.ShowLegend && !(chart.Children.Contains(legend)))
				chart.Children.Add(legend);
			else if (!dataCarrier.ShowLegend && chart.Children.Contains(legend))
				chart.Children.Remove(legend);


			SetLegendPosition(dataCarrier.LegendPos);

			// graph3D has to be stored before SetGraphStyle and before the series loop, since both
			// call GetGraphStyle, which reads it.
			graph3D = dataCarrier.GraphIn3D;
			SetGraphStyle(dataCarrier.GraphStyle);


			// Runs after SetGraphStyle so it sees the chart-level type; bubble limits use square
			// sizes, e.g. BubbleSizeMax 40 gives 40 by 40, and scale by diameter.
			if (chart.ChartType == C1.WPF.C1Chart.ChartType.Bubble)
			{
				BubbleOptions.SetMaxSize(chart, new System.Windows.Size(dataCarrier.BubbleSizeMax, dataCarrier.BubbleSizeMax));
				BubbleOptions.SetMinSize(chart, new System.Windows.Size(dataCarrier.BubbleSizeMin, dataCarrier.BubbleSizeMin));
				BubbleOptions.SetScale(chart, BubbleScale.Diameter);
			}
			SetColorSet(dataCarrier.ColorSet);

			// Only Right moves the default Y axis; any other value leaves the position
			// SetAxisProperties gave it.
			if (dataCarrier.YAxisPosition == GraphUtilityTypesUnit.TYAxisPos.Right)
				chart.View.AxisY.Position = AxisPosition.Far;

			// Clearing first means Data.Children index i equals series i in the loop below,
			// because each Set*Series method appends exactly one child.
			chart.Data.Children.Clear();
			for (int i = 0; i < dataCarrier.NoOfSeries(); i++)
			{
				if (dataCarrier.GetSerie(i).GraphStyle == GraphUtilityTypesUnit.TGraphStyle.Bubble)
					SetBubbleSeries(dataCarrier.GetSerie(i) as GraphSeriesBubble);
				else if (dataCarrier.GetSerie(i).GraphStyle == GraphUtilityTypesUnit.TGraphStyle.Candlestick || dataCarrier.GetSerie(i).GraphStyle == GraphUtilityTypesUnit.TGraphStyle.CandlestickBar)
					SetCandleSeries(dataCarrier.GetSerie(i) as GraphSeriesCandle);
				else if (dataCarrier.GetSerie(i).GraphStyle == GraphUtilityTypesUnit.TGraphStyle.Gantt)
					SetGanttSeries(dataCarrier.GetSerie(i) as GraphSeriesGantt);
				else 
					SetSeries(dataCarrier.GetSerie(i) as GraphSeries, dataCarrier.Divisor);
				// Relies on that index match; the handler swaps each plot element's fill for a
				// gradient once it is loaded.
				if (dataCarrier.UseGradient)
					chart.Data.Children[i].PlotElementLoaded += new EventHandler(SetBrushForElement);

			}

			// Only special curves that are GraphTrend instances are drawn; they are appended after
			// all series, so they never receive the gradient handler.
			if (dataCarrier.GetNumberOfSpecialCurves() > 0)
				for (int i = 0; i < dataCarrier.GetNumberOfSpecialCurves(); i++)
					if (dataCarrier.GetSpecialCurve(i) is GraphTrend)
					{
						GraphTrend trend = dataCarrier.GetSpecialCurve(i) as GraphTrend;
						// GetFitType throws for trend types it does not map, which aborts SetData
						// at this point.
						AddTrend(trend.Order, trend.XValues, trend.YValues, trend.Description, GetFitType(trend.TrendType));
					}


			// Stored last; only CreateBitmap reads it, so it affects the file and image outputs
			// but not the canvas or dialog.
			dpi = dataCarrier.Dpi;
			legend.LayoutUpdated += new EventHandler(DependencyPropertyChangedEventHandler);
		}
		//--------------------------------------------------------------------------------------------------
		public bool GetChartAsFile(string fileName, GraphFileFormat fileFormat)
		{

			// CreateBitmap lays out and renders the shared canvas at the stored dpi before
			// encoding.
			RenderTargetBitmap rtb = CreateBitmap();

			// FileMode.Create overwrites any existing file of that name.
			FileStream fs = new FileStream(fileName, FileMode.Create);
			// Only PNG and BMP are encoded; any other format returns false without writing image
			// data.
			if (fileFormat == GraphFileFormat.Png)
			{
				PngBitmapEncoder encoder = new PngBitmapEncoder();
				encoder.Frames.Add(BitmapFrame.Create(rtb));
				encoder.Save(fs);
			}
			else if (fileFormat == GraphFileFormat.Bmp)
			{
				BmpBitmapEncoder encoder = new BmpBitmapEncoder();
				encoder.Frames.Add(BitmapFrame.Create(rtb));
				encoder.Save(fs);
			}
			else return false;

			fs.Close();
			return true;

		}

		//--------------------------------------------------------------------------------------------------
		public object GetChartAsCanvas()
		{
			// Arranges the canvas at chart width by chart height plus both title heights and
			// returns the live shared canvas, not a copy, so a caller that hosts it sees later
			// SetData changes.
			canvas.Arrange(new Rect(0, 0, chart.Width, chart.Height + title.Height + subTitle.Height));
			canvas.UpdateLayout();
			return canvas;
		}

		//--------------------------------------------------------------------------------------------------
		public object GetChartAsImageObject()
		{
			// Returns a RenderTargetBitmap rendered at the stored dpi.
			return CreateBitmap();
		}
		//--------------------------------------------------------------------------------------------------
		public void ShowGraphAsDlg()
		{
			// Builds a two-row layout: the chart canvas in the top row and a Close button in the
			// bottom row.
			Grid gridMain = new Grid();
			ColumnDefinition columnDef = new ColumnDefinition();
			gridMain.ColumnDefinitions.Add(columnDef);
			RowDefinition rowDef1 = new RowDefinition();
			gridMain.RowDefinitions.Add(rowDef1);
			RowDefinition rowDef2 = new RowDefinition();
			gridMain.RowDefinitions.Add(rowDef2);

			// The canvas may already be hosted by a caller through GetChartAsCanvas; its parent,
			// index and grid cell are recorded so it can be put back after the dialog closes.
			Canvas canv = GetChartAsCanvas() as Canvas;
			Panel oldParent = canv.Parent as Panel;
			int oldIndex = (oldParent != null) ? oldParent.Children.IndexOf(canv) : -1;
			int oldRow = Grid.GetRow(canv);
			int oldColumn = Grid.GetColumn(canv);
			// WPF allows an element only one parent, so the canvas must be detached before it can
			// join gridMain.
			if (oldParent != null)
				oldParent.Children.Remove(canv);
			gridMain.Children.Add(canv);
			Grid.SetColumn(canv, 0);
			Grid.SetRow(canv, 0);

			Button closeBtn = new Button();
			closeBtn.Content = "Close";
			// IsCancel and IsDefault make Escape and Enter both close the dialog through this
			// button.
			closeBtn.IsCancel = true;
			closeBtn.IsDefault = true;
			closeBtn.Height = 25;
			closeBtn.Width = 75;
			gridMain.Children.Add(closeBtn);
			Grid.SetColumn(closeBtn, 0);
			Grid.SetRow(closeBtn, 1);
			

			// Sizes match the canvas, e.g. a 400 by 300 graph with a 25-high button gives rows of
			// 300 and 50.
			columnDef.Width = new GridLength(chart.Width);
			rowDef1.Height = new GridLength(chart.Height + title.Height + subTitle.Height);
			rowDef2.Height = new GridLength(closeBtn.Height * 2);

			Window wnd = new Window();
			wnd.ResizeMode = ResizeMode.NoResize;
			wnd.Title = title.Text;
			// The fixed +6 and +20 allow for the window frame and caption, so the 400 by 350
			// content above gives a 406 by 370 window.
			wnd.Width = columnDef.Width.Value + 6;
			wnd.Height = rowDef1.Height.Value + rowDef2.Height.Value + 20;
			wnd.Content = gridMain;
			// Blocks until the dialog closes; only then is the canvas returned to its previous
			// parent.
			wnd.ShowDialog();
			// Restores the original grid cell and collection position so the caller's layout is as
			// it was before the dialog.
			gridMain.Children.Remove(canv);
			Grid.SetRow(canv, oldRow);
			Grid.SetColumn(canv, oldColumn);
			if (oldParent != null)
				oldParent.Children.Insert(oldIndex, canv);
		}


		//---------------------------------------------------------------------------------------------
		private void SetBrushForElement(Object sender, EventArgs e)
		{
			// Needs the element's fill to be a SolidColorBrush; the cast throws for any other
			// brush type.
			PlotElement pe = (PlotElement)sender;
			Color col = ((SolidColorBrush)pe.Fill).Color;
			// Replaces the flat fill with a horizontal gradient (angle 0) running from white on
			// the left to the series color on the right.
			pe.Fill = new LinearGradientBrush(Color.FromRgb(255, 255, 255), col, 0);
		}
		//-----------------------------------------------------------------------------------------------
		private void DependencyPropertyChangedEventHandler(Object sender, EventArgs e)
		{
		}

		//-------------------------------------------AUXILIARY--------------------------------------------------
		private void AddTrend(int order, Double[] x, Double[] y, string description, FitType fitType)
		{
			// A trend line uses its own x and y arrays and is added alongside the data series;
			// order and fit type decide the curve the chart computes.
			TrendLine trend = new TrendLine();
			trend.XValuesSource = x;
			trend.ValuesSource = y;
			trend.Label = description;
			trend.Order = order;
			trend.FitType = fitType;
			chart.Data.Children.Add(trend);
		}

		/// <summary>
		/// Applies settings shared by every series kind before each Set*Series method fills in its
		/// own value sources.
		/// </summary>
		private void SetCommonSettingsOnSeries(GraphSeries serie, DataSeries dataSerie)
		{
			if (!serie.ShowInLegend)
				dataSerie.Display = SeriesDisplay.HideLegend;
			if (dataSerie.Opacity>=0 && dataSerie.Opacity <= 1)
				dataSerie.Opacity = serie.Opacity;
			dataSerie.ConnectionStrokeThickness = serie.ConnectionStrokeThickness;
			dataSerie.SymbolFill = new SolidColorBrush(GraphUtils.ColorToColor(serie.ChartColor));
			dataSerie.ChartType = GetGraphStyle(serie.GraphStyle);
			dataSerie.SymbolStrokeThickness = serie.SymbolStrokeThickness;
			// SymbolStroke is nullable; no value clears any stroke brush instead of keeping one.
			if (serie.SymbolStroke != null)
				dataSerie.SymbolStroke = new SolidColorBrush(GraphUtils.ColorToColor(serie.SymbolStroke.Value));
			else
				dataSerie.SymbolStroke = null;

			// A series is bound to a named axis only when the name is not blank and CheckAxisExist
			// finds an axis of the matching type; otherwise it stays on the default axis.
			if (!serie.AxisX.Trim().Equals("") && CheckAxisExist(serie.AxisX, C1.WPF.C1Chart.AxisType.X))
				dataSerie.AxisX = serie.AxisX;

			if (!serie.AxisY.Trim().Equals("") && CheckAxisExist(serie.AxisY, C1.WPF.C1Chart.AxisType.Y))
				dataSerie.AxisY = serie.AxisY;
			// Only the left and right margins are replaced; top and bottom keep the series'
			// existing values.
			Thickness thick = dataSerie.Margin;
			thick.Left = serie.MarginLeft;
			thick.Right = serie.MarginRight;
			dataSerie.Margin = thick;
		}

		/// <summary>
		/// Bubble series take Y values plus a parallel array of bubble sizes; position along X
		/// comes from the chart's item names.
		/// </summary>
		private void SetBubbleSeries(GraphSeriesBubble data)
		{
			BubbleSeries bubble = new BubbleSeries();
			SetCommonSettingsOnSeries(data, bubble);
			bubble.ValuesSource = data.YData;
			bubble.SizeValuesSource = data.BubbleSizeData;
			bubble.Label = data.Description;
			chart.Data.Children.Add(bubble);
		}

		/// <summary>
		/// Candle series take explicit X values and four parallel arrays for high, low, open and
		/// close.
		/// </summary>
		private void SetCandleSeries(GraphSeriesCandle data)
		{
			HighLowOpenCloseSeries candle = new HighLowOpenCloseSeries();
			SetCommonSettingsOnSeries(data, candle);
			candle.XValuesSource = data.XValues;
			candle.HighValuesSource = data.CandleHiData;
			candle.LowValuesSource = data.CandleLowData;
			candle.OpenValuesSource = data.CandleOpenData;
			candle.CloseValuesSource = data.CandleCloseData;
			candle.Label = data.Description;
			chart.Data.Children.Add(candle);
		}

		/// <summary>
		/// Gantt series are drawn as high/low pairs, one bar per index from the low to the high
		/// array.
		/// </summary>
		private void SetGanttSeries(GraphSeriesGantt data)
		{
			HighLowSeries gantt = new HighLowSeries();
			SetCommonSettingsOnSeries(data, gantt);
			gantt.HighValuesSource = data.GanttHiData;
			gantt.LowValuesSource = data.GanttLowData;
			gantt.Label = data.Description;
			chart.Data.Children.Add(gantt);
		}


		/// <summary>
		/// A Divisor of zero means no scaling; otherwise every Y value is divided, e.g. 1500 with
		/// Divisor 1000 becomes 1.5.
		/// </summary>
		private void SetSeries(GraphSeries data, double Divisor)
		{
			DataSeries ds = new DataSeries();
			SetCommonSettingsOnSeries(data, ds);

			ds.Values = new DoubleCollection();
			for (int i = 0; i < data.YData.Length; i++)
			{
				if (Divisor != 0)
					ds.Values.Add(data.YData[i]/Divisor);
				else
					ds.Values.Add(data.YData[i]);
			}
			ds.Label = data.Description;
			chart.Data.Children.Add(ds);


		}

		/// <summary>
		/// Measures one layout of the text block's own text with its family, style, weight, stretch
		/// and size; the brush does not affect the height.
		/// </summary>
		private double GetStringHeight(TextBlock label)
		{
			FormattedText ft = new FormattedText(
							label.Text.ToString(),
							System.Globalization.CultureInfo.CurrentCulture,
							System.Windows.FlowDirection.LeftToRight,
							new Typeface(label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch),
							label.FontSize,
							System.Windows.Media.Brushes.Black
							);

			return ft.Height;
		}

		/// <summary>
		/// Maps a System.Drawing font onto a WPF text block; underline wins over strikeout, and
		/// when neither is set the existing decorations are left in place.
		/// </summary>
		private void SetFont(System.Drawing.Font font, TextBlock text)
		{
			text.FontFamily = new System.Windows.Media.FontFamily(font.FontFamily.Name);
			text.FontWeight = font.Bold ? FontWeights.Bold : FontWeights.Regular;
			text.FontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
			text.FontSize = font.Size;
			if (font.Underline)
				text.TextDecorations = TextDecorations.Underline;
			else if (font.Strikeout)
				text.TextDecorations = TextDecorations.Strikethrough;

		}

	

		/// <summary>
		/// Axis variant of SetFont; axes get family, weight, style and size only, with no
		/// decorations.
		/// </summary>
		private void SetFont(System.Drawing.Font font, C1.WPF.C1Chart.Axis text)
		{
			text.FontFamily = new System.Windows.Media.FontFamily(font.FontFamily.Name);
			text.FontWeight = font.Bold ? FontWeights.Bold : FontWeights.Regular;
			text.FontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
			text.FontSize = font.Size;
			
		}

		/// <summary>
		/// Reserves 1.7 times the measured text height, e.g. text measuring 20 gives a 34-high
		/// title; empty text gets height 0 so it takes no room.
		/// </summary>
		private void SetHeightTextblock(TextBlock text)
		{
			if (text.Text != String.Empty)
				text.Height = GetStringHeight(text) * 1.7;
			else
				text.Height = 0;
		}

		/// <summary>
		/// Maps each trend type to the chart's fit type one to one; any value not listed throws.
		/// </summary>
		private FitType GetFitType(GraphTrendTypes trendType)
		{
			FitType fitType = FitType.Polynom;
			switch (trendType)
			{
				case GraphTrendTypes.AverageX: fitType = FitType.AverageX; break;
				case GraphTrendTypes.AverageY: fitType = FitType.AverageY; break;
				case GraphTrendTypes.Exponent: fitType = FitType.Exponent; break;
				case GraphTrendTypes.Fourier: fitType = FitType.Fourier; break;
				case GraphTrendTypes.Logarithmic: fitType = FitType.Logarithmic; break;
				case GraphTrendTypes.MaximumX: fitType = FitType.MaxX; break;
				case GraphTrendTypes.MaximumY: fitType = FitType.MaxY; break;
				case GraphTrendTypes.MinimumX: fitType = FitType.MinX; break;
				case GraphTrendTypes.MinimumY: fitType = FitType.MinY; break;
				case GraphTrendTypes.Polynomial: fitType = FitType.Polynom; break;
				case GraphTrendTypes.Power: fitType = FitType.Power; break;
				default: throw new System.Exception("GraphTrendType is not supported");
					
			}
			return fitType;
		}

		/// <summary>
		/// Resolves a graph style to a chart type, choosing the 3D variant when graph3D is true and
		/// one exists; styles with no counterpart throw, and unlisted values throw too.
		/// </summary>
		private C1.WPF.C1Chart.ChartType GetGraphStyle(GraphUtilityTypesUnit.TGraphStyle graphStyle)
		{
			switch (graphStyle)
			{
				case GraphUtilityTypesUnit.TGraphStyle.Area: return graph3D ? C1.WPF.C1Chart.ChartType.Area3D : C1.WPF.C1Chart.ChartType.Area;
				case GraphUtilityTypesUnit.TGraphStyle.AreaSmoothed: return graph3D ? C1.WPF.C1Chart.ChartType.Area3DSmoothed : C1.WPF.C1Chart.ChartType.AreaSmoothed;
				case GraphUtilityTypesUnit.TGraphStyle.AreaStacked: return graph3D ? C1.WPF.C1Chart.ChartType.Area3DStacked : C1.WPF.C1Chart.ChartType.AreaStacked;

				case GraphUtilityTypesUnit.TGraphStyle.BarBehind: throw new System.Exception("Bar Behind is not supported");
				// Bar styles map to vertical Column types, while the Row styles further down map
				// to horizontal Bar types.
				case GraphUtilityTypesUnit.TGraphStyle.Bar: return graph3D ? C1.WPF.C1Chart.ChartType.Column3D : C1.WPF.C1Chart.ChartType.Column;
				case GraphUtilityTypesUnit.TGraphStyle.BarStacked: return graph3D ? C1.WPF.C1Chart.ChartType.Column3DStacked : C1.WPF.C1Chart.ChartType.ColumnStacked;
				case GraphUtilityTypesUnit.TGraphStyle.BarStacked100pc: return graph3D ? C1.WPF.C1Chart.ChartType.Column3DStacked100pc : C1.WPF.C1Chart.ChartType.ColumnStacked100pc;

				case GraphUtilityTypesUnit.TGraphStyle.Bubble: return C1.WPF.C1Chart.ChartType.Bubble;
				case GraphUtilityTypesUnit.TGraphStyle.Candlestick: return C1.WPF.C1Chart.ChartType.HighLowOpenClose;
				case GraphUtilityTypesUnit.TGraphStyle.Donut: return graph3D ? C1.WPF.C1Chart.ChartType.PieDoughnut3D : C1.WPF.C1Chart.ChartType.PieDoughnut;

				case GraphUtilityTypesUnit.TGraphStyle.HalfDonut: throw new System.Exception("Half Donut is not supported");
				case GraphUtilityTypesUnit.TGraphStyle.HalfPie: throw new System.Exception("Half Pie is not supported");
				case GraphUtilityTypesUnit.TGraphStyle.HalfSpider: throw new System.Exception("Half Spider is not supported");
				case GraphUtilityTypesUnit.TGraphStyle.Histogram: return C1.WPF.C1Chart.ChartType.Bar;

				// In 3D a line becomes a Ribbon chart.
				case GraphUtilityTypesUnit.TGraphStyle.Line: return graph3D ? C1.WPF.C1Chart.ChartType.Ribbon : C1.WPF.C1Chart.ChartType.Line;
				case GraphUtilityTypesUnit.TGraphStyle.LineBar: throw new System.Exception("Line Bar is not supported");
				case GraphUtilityTypesUnit.TGraphStyle.LineCandlestick: throw new System.Exception("Line Candlestick is not supported");
				case GraphUtilityTypesUnit.TGraphStyle.LineHistogram: throw new System.Exception("Line Histogram is not supported");

				case GraphUtilityTypesUnit.TGraphStyle.Pie: return graph3D ? C1.WPF.C1Chart.ChartType.Pie3D : C1.WPF.C1Chart.ChartType.Pie;
				case GraphUtilityTypesUnit.TGraphStyle.Scatter: return C1.WPF.C1Chart.ChartType.XYPlot;
				// Spider and Radar both resolve to the same Radar chart type.
				case GraphUtilityTypesUnit.TGraphStyle.Spider: return C1.WPF.C1Chart.ChartType.Radar;
				case GraphUtilityTypesUnit.TGraphStyle.AreaStacked100pc: return graph3D ? C1.WPF.C1Chart.ChartType.Area3DStacked100pc : C1.WPF.C1Chart.ChartType.AreaStacked100pc;
				case GraphUtilityTypesUnit.TGraphStyle.Row: return graph3D ? C1.WPF.C1Chart.ChartType.Bar3D : C1.WPF.C1Chart.ChartType.Bar;
				case GraphUtilityTypesUnit.TGraphStyle.RowStacked: return graph3D ? C1.WPF.C1Chart.ChartType.Bar3DStacked : C1.WPF.C1Chart.ChartType.BarStacked;
				case GraphUtilityTypesUnit.TGraphStyle.RowStacked100pc: return graph3D ? C1.WPF.C1Chart.ChartType.Bar3DStacked100pc : C1.WPF.C1Chart.ChartType.BarStacked100pc;
				case GraphUtilityTypesUnit.TGraphStyle.Gantt: return C1.WPF.C1Chart.ChartType.Gantt;
				case GraphUtilityTypesUnit.TGraphStyle.CandlestickBar: return C1.WPF.C1Chart.ChartType.Candle;
				case GraphUtilityTypesUnit.TGraphStyle.LineSmoothed: return C1.WPF.C1Chart.ChartType.LineSmoothed;
				case GraphUtilityTypesUnit.TGraphStyle.LineStacked: return C1.WPF.C1Chart.ChartType.LineStacked;
				case GraphUtilityTypesUnit.TGraphStyle.LineStacked100pc: return C1.WPF.C1Chart.ChartType.LineStacked100pc;
				case GraphUtilityTypesUnit.TGraphStyle.LineSymbols: return C1.WPF.C1Chart.ChartType.LineSymbols;
				case GraphUtilityTypesUnit.TGraphStyle.LineSymbolsStacked100pc: return C1.WPF.C1Chart.ChartType.LineSymbolsStacked100pc;
				case GraphUtilityTypesUnit.TGraphStyle.LineSymbolsSmoothed: return C1.WPF.C1Chart.ChartType.LineSymbolsSmoothed;
				case GraphUtilityTypesUnit.TGraphStyle.LineSymbolsStacked: return C1.WPF.C1Chart.ChartType.LineSymbolsStacked;
				case GraphUtilityTypesUnit.TGraphStyle.PieExploded: return graph3D ? C1.WPF.C1Chart.ChartType.PieExploded3D : C1.WPF.C1Chart.ChartType.PieExploded;
				case GraphUtilityTypesUnit.TGraphStyle.DonutExploded: return graph3D ? C1.WPF.C1Chart.ChartType.PieExplodedDoughnut3D : C1.WPF.C1Chart.ChartType.PieExplodedDoughnut;
				case GraphUtilityTypesUnit.TGraphStyle.PolarLinesSymbols: return C1.WPF.C1Chart.ChartType.PolarLinesSymbols;
				case GraphUtilityTypesUnit.TGraphStyle.StepArea: return C1.WPF.C1Chart.ChartType.StepArea;
				case GraphUtilityTypesUnit.TGraphStyle.Step: return C1.WPF.C1Chart.ChartType.Step;
				case GraphUtilityTypesUnit.TGraphStyle.StepSymbols: return C1.WPF.C1Chart.ChartType.StepSymbols;
				case GraphUtilityTypesUnit.TGraphStyle.Dot: return C1.WPF.C1Chart.ChartType.Dot;
				case GraphUtilityTypesUnit.TGraphStyle.Polygon: return C1.WPF.C1Chart.ChartType.Polygon;
				case GraphUtilityTypesUnit.TGraphStyle.Radar: return C1.WPF.C1Chart.ChartType.Radar;
				case GraphUtilityTypesUnit.TGraphStyle.PolygonFilled: return C1.WPF.C1Chart.ChartType.PolygonFilled;
				case GraphUtilityTypesUnit.TGraphStyle.RadarSymbols: return C1.WPF.C1Chart.ChartType.RadarSymbols;
				case GraphUtilityTypesUnit.TGraphStyle.PolarLines: return C1.WPF.C1Chart.ChartType.PolarLines;
				case GraphUtilityTypesUnit.TGraphStyle.RadarFilled: return C1.WPF.C1Chart.ChartType.RadarFilled;
				default: throw new System.Exception("Graph type is not supported");
			}

		}

		//--------------------------------------------RIGHT CHART TYPE SET-----------------------------------------------------
		private void SetGraphStyle(GraphUtilityTypesUnit.TGraphStyle graphStyle)
		{
			// Sets only the chart-level type; each series gets its own type in
			// SetCommonSettingsOnSeries.
			chart.ChartType = GetGraphStyle(graphStyle);
		}

		/// <summary>
		/// Each color set selects the palette of the same name; PELTAVEL_GRAPH_SET falls back to
		/// the Default palette and any other value throws.
		/// </summary>
		private void SetColorSet(GraphUtilityTypesUnit.TColorSet colorSet)
		{
			switch (colorSet)
			{
				case GraphUtilityTypesUnit.TColorSet.Apex: chart.Palette = ColorGeneration.Apex; break;
				case GraphUtilityTypesUnit.TColorSet.Aspect: chart.Palette = ColorGeneration.Aspect; break;
				case GraphUtilityTypesUnit.TColorSet.Civic: chart.Palette = ColorGeneration.Civic; break;
				case GraphUtilityTypesUnit.TColorSet.Concourse: chart.Palette = ColorGeneration.Concourse; break;
				case GraphUtilityTypesUnit.TColorSet.Default: chart.Palette = ColorGeneration.Default; break;
				case GraphUtilityTypesUnit.TColorSet.Equity: chart.Palette = ColorGeneration.Equity; break;
				case GraphUtilityTypesUnit.TColorSet.Flow: chart.Palette = ColorGeneration.Flow; break;
				case GraphUtilityTypesUnit.TColorSet.Foundry: chart.Palette = ColorGeneration.Foundry; break;
				case GraphUtilityTypesUnit.TColorSet.GrayScale: chart.Palette = ColorGeneration.GrayScale; break;
				case GraphUtilityTypesUnit.TColorSet.Median: chart.Palette = ColorGeneration.Median; break;
				case GraphUtilityTypesUnit.TColorSet.Metro: chart.Palette = ColorGeneration.Metro; break;
				case GraphUtilityTypesUnit.TColorSet.Module: chart.Palette = ColorGeneration.Module; break;
				case GraphUtilityTypesUnit.TColorSet.Office: chart.Palette = ColorGeneration.Office; break;
				case GraphUtilityTypesUnit.TColorSet.Opulent: chart.Palette = ColorGeneration.Opulent; break;
				case GraphUtilityTypesUnit.TColorSet.Oriel: chart.Palette = ColorGeneration.Oriel; break;
				case GraphUtilityTypesUnit.TColorSet.Origin: chart.Palette = ColorGeneration.Origin; break;
				case GraphUtilityTypesUnit.TColorSet.Paper: chart.Palette = ColorGeneration.Paper; break;
				case GraphUtilityTypesUnit.TColorSet.Solstice: chart.Palette = ColorGeneration.Solstice; break;
				case GraphUtilityTypesUnit.TColorSet.Standard: chart.Palette = ColorGeneration.Standard; break;
				case GraphUtilityTypesUnit.TColorSet.Technic: chart.Palette = ColorGeneration.Technic; break;
				case GraphUtilityTypesUnit.TColorSet.Trek: chart.Palette = ColorGeneration.Trek; break;
				case GraphUtilityTypesUnit.TColorSet.Urban: chart.Palette = ColorGeneration.Urban; break;
				case GraphUtilityTypesUnit.TColorSet.Verve: chart.Palette = ColorGeneration.Verve; break;
				case GraphUtilityTypesUnit.TColorSet.PELTAVEL_GRAPH_SET: chart.Palette = ColorGeneration.Default; break;

				default: throw new System.Exception("Color set is not supported");
			}

		}

		//--------------------------------------------------------------------------------------------------------------------
		private void SetTitlePositions(GraphUtilityTypesUnit.TTitlePos titlePos, GraphUtilityTypesUnit.TTitlePos subTitlePos)
		{

			// Four In/Out combinations each fix the row order; an In title sits above the chart
			// and an Out title below, e.g. title In, sub-title Out gives title, chart, sub-title.
			if (titlePos == GraphUtilityTypesUnit.TTitlePos.Out && subTitlePos == GraphUtilityTypesUnit.TTitlePos.Out)
			{
				Grid.SetRow(chart, 0);
				Grid.SetRow(title, 1);
				Grid.SetRow(subTitle, 2);

			}
			else if (titlePos == GraphUtilityTypesUnit.TTitlePos.In && subTitlePos == GraphUtilityTypesUnit.TTitlePos.Out)
			{
				Grid.SetRow(title, 0);
				Grid.SetRow(chart, 1);
				Grid.SetRow(subTitle, 2);
			}
			else if (titlePos == GraphUtilityTypesUnit.TTitlePos.In && subTitlePos == GraphUtilityTypesUnit.TTitlePos.In)
			{
				Grid.SetRow(title, 0);
				Grid.SetRow(subTitle, 1);
				Grid.SetRow(chart, 2);
			}
			else if (titlePos == GraphUtilityTypesUnit.TTitlePos.Out && subTitlePos == GraphUtilityTypesUnit.TTitlePos.In)
			{
				Grid.SetRow(subTitle, 0);
				Grid.SetRow(chart, 1);
				Grid.SetRow(title, 2);
			}
		}

		//--------------------------------------------------------------------------------------------------------------------
		private RenderTargetBitmap CreateBitmap()
		{

			// Measure, Arrange and UpdateLayout run in that order so ActualWidth and ActualHeight
			// are valid even though the canvas may not be in any window.
			canvas.Measure(new System.Windows.Size(chart.Width, chart.Height + title.Height + subTitle.Height));
			canvas.Arrange(new Rect(0, 0, chart.Width, chart.Height + title.Height + subTitle.Height));
			canvas.UpdateLayout();

			// Pixel size scales with dpi, e.g. a 400-wide canvas at dpi 192 gives 400 / 96 * 192 =
			// 800 pixels; the cast truncates any fraction.
			RenderTargetBitmap rtb = new RenderTargetBitmap(
				(int)(canvas.ActualWidth / 96d * dpi),
				(int)(canvas.ActualHeight / 96d * dpi),
				dpi, //dpi x
				dpi, //dpi y
				PixelFormats.Pbgra32 // pixelformat
				);
			rtb.Render(canvas);

			return rtb;
		}

		//--------------------------------------------------------------------------------------------------------------------
		private Brush SetSuitableBrush(System.Drawing.Color colorFrom, System.Drawing.Color colorTo, GraphUtilityTypesUnit.TGradientDirection direction)
		{
			// Equal colors give a solid brush; otherwise HOR draws the gradient left to right
			// (angle 0) and every other direction draws it top to bottom (angle 90).
			if (colorFrom.Equals(colorTo))
				return new SolidColorBrush(GraphUtils.ColorToColor(colorFrom));
			return new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), (direction == GraphUtilityTypesUnit.TGradientDirection.HOR ? 0 : 90));
		}

		//--------------------------------------------------------------------------------------------------------------------
		private Brush SetSuitableBrush(System.Drawing.Color colorFrom, System.Drawing.Color colorTo, GraphUtilityTypesUnit.TGradientType gradientType)
		{
			// Equal colors give a solid brush regardless of gradient type.
			if (colorFrom.Equals(colorTo))
				return new SolidColorBrush(GraphUtils.ColorToColor(colorFrom));

			Brush brush = null;
			switch (gradientType)
			{
				// BIAS and HORCENTER build the same diagonal gradient; GLOBAL uses the same
				// 45-degree angle with the two colors swapped.
				case GraphUtilityTypesUnit.TGradientType.BIAS:
					brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 45);
				break;
				case GraphUtilityTypesUnit.TGradientType.GLOBAL:
					brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorTo), GraphUtils.ColorToColor(colorFrom), 45);
				break;
				case GraphUtilityTypesUnit.TGradientType.HORCENTER:
					brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 45);
				break;
				// Hatch, path and texture fills have no brush here and throw, which stops SetData.
				case GraphUtilityTypesUnit.TGradientType.HORHATCH:
					throw new System.Exception("Hatch is not supported");
				case GraphUtilityTypesUnit.TGradientType.HORIZONTAL:
					brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 0);
				break;
				case GraphUtilityTypesUnit.TGradientType.HORPATH:
					throw new System.Exception("Path is not supported");
				case GraphUtilityTypesUnit.TGradientType.NONE:
					brush = new SolidColorBrush(GraphUtils.ColorToColor(colorFrom));
				break;
				case GraphUtilityTypesUnit.TGradientType.TEXTURE:
					throw new System.Exception("Texture is not supported");
				case GraphUtilityTypesUnit.TGradientType.VERTICAL:
					brush = new LinearGradientBrush(GraphUtils.ColorToColor(colorFrom), GraphUtils.ColorToColor(colorTo), 90);
				break;
				default: new SolidColorBrush(GraphUtils.ColorToColor(colorFrom));
				break;
			}
			return brush;
		}

		//--------------------------------------------------------------------------------------------------------------------
		private C1.WPF.C1Chart.AxisPosition GetAxisPosition(AxisPositionTypes axisPosition)
		{
			switch (axisPosition)
			{
				case AxisPositionTypes.AxisPosNear: return C1.WPF.C1Chart.AxisPosition.Near;
				case AxisPositionTypes.AxisPosFar: return C1.WPF.C1Chart.AxisPosition.Far;
				// Any value not listed becomes Inner.
				case AxisPositionTypes.AxisPosOverData: return C1.WPF.C1Chart.AxisPosition.OverData;
				case AxisPositionTypes.AxisPosDisableLastLabelOverflow: return C1.WPF.C1Chart.AxisPosition.DisableLastLabelOverflow;
				default: return C1.WPF.C1Chart.AxisPosition.Inner;
			}
		}

		private C1.WPF.C1Chart.AnnoPosition GetAnnoPosition(AnnoPositionTypes annoPosition)
		{
			switch (annoPosition)
			{
				case AnnoPositionTypes.AnnoPosNone: return C1.WPF.C1Chart.AnnoPosition.None;
				case AnnoPositionTypes.AnnoPosNear: return C1.WPF.C1Chart.AnnoPosition.Near;
				case AnnoPositionTypes.AnnoPosFar: return C1.WPF.C1Chart.AnnoPosition.Far;
				default: return C1.WPF.C1Chart.AnnoPosition.Auto;
			}
		}

		private C1.WPF.C1Chart.AxisType GetAxisType(AxisTypes axisType)

		{
			switch (axisType)
			{
				case AxisTypes.XAxis: return C1.WPF.C1Chart.AxisType.X;
				case AxisTypes.YAxis: return C1.WPF.C1Chart.AxisType.Y;
				default: return C1.WPF.C1Chart.AxisType.Z;
			}
		}

		/// <summary>
		/// Linear scan for an axis that matches both name and type; string equality is
		/// case-sensitive, so "Right" and "right" are different axes.
		/// </summary>
		private bool CheckAxisExist(string name, C1.WPF.C1Chart.AxisType axisType)
		{
			for (int i = 0; i < chart.View.Axes.Count; i++)
				if (chart.View.Axes[i].Name.Equals(name) && chart.View.Axes[i].AxisType == axisType)
					return true;
			return false;

		}

		//--------------------------------------------------------------------------------------------------------------------
		private void SetLegendPosition(GraphUtilityTypesUnit.TLegendPos legendPos)
		{
			// Only the four listed positions set the dock side; any other value leaves the legend
			// where it was.
			switch (legendPos)
			{
				case GraphUtilityTypesUnit.TLegendPos.Bottom: DockPanel.SetDock(legend, Dock.Bottom); break;
				case GraphUtilityTypesUnit.TLegendPos.Left: DockPanel.SetDock(legend, Dock.Left); break;
				case GraphUtilityTypesUnit.TLegendPos.Right: DockPanel.SetDock(legend, Dock.Right); break;
				case GraphUtilityTypesUnit.TLegendPos.Top: DockPanel.SetDock(legend, Dock.Top); break;
			}
		}

	

		//--------------------------------------------------------------------------------------------------------------------
		private void SetAxisProperties(GraphAxis sourceAxis, C1.WPF.C1Chart.Axis graphAxis)
		{
			// Copies every axis setting from the carrier's axis description onto a chart axis; it
			// is used for both default axes and for each extra axis.
			graphAxis.AxisType = GetAxisType(sourceAxis.AxisType);
			graphAxis.Position = GetAxisPosition(sourceAxis.AxisPosition);
			graphAxis.IsTime = sourceAxis.IsTime;
			graphAxis.AnnoAngle = sourceAxis.AnnoAngle;
            // A blank format string keeps the axis's existing annotation format.
            if (!sourceAxis.AnnoFormat.Trim().Equals(""))
                graphAxis.AnnoFormat = sourceAxis.AnnoFormat;
			graphAxis.AnnoPosition = GetAnnoPosition(sourceAxis.AnnoPosition);
			graphAxis.AnnoAngle = sourceAxis.AnnoAngle;
			graphAxis.MajorTickHeight = sourceAxis.MajorTickHeight;
			graphAxis.MinorTickHeight = sourceAxis.MinorTickHeight;
			graphAxis.MajorTickThickness = sourceAxis.MajorTickThickness;
			graphAxis.MinorTickThickness = sourceAxis.MinorTickThickness;
			graphAxis.MajorGridStrokeThickness = sourceAxis.MajorGridStrokeThickness;
			graphAxis.AutoMax = sourceAxis.AutoMax;
			graphAxis.AutoMin = sourceAxis.AutoMin;
			// Max and Min are copied only when both are nonzero; a range such as 0 to 100 keeps
			// the chart's existing limits, and AutoMax and AutoMin copied above decide whether the
			// chart scales itself.
			if (sourceAxis.Max != 0 && sourceAxis.Min != 0)
			{
				graphAxis.Max = sourceAxis.Max;
				graphAxis.Min = sourceAxis.Min;
			}
			// The name set here is what CheckAxisExist matches against when series are bound to
			// extra axes.
			graphAxis.Name = sourceAxis.Name;
			graphAxis.Visible = sourceAxis.Visible;

		}




	}
}
