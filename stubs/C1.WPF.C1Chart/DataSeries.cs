// Stand-in for C1.WPF.C1Chart.DataSeries of the C1 WPF chart assembly (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// One series of a chart: its values and how it is drawn. Values come from Values, from
	/// ValuesSource, or from the items the chart bound it to.
	/// </summary>
	public class DataSeries : Canvas, IDataSeriesInfo
	{
		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataSeries), new PropertyMetadata(null, OnDPChanged));

		internal bool notify = true;
		private readonly Dictionary<int, object[]> _resolved = new Dictionary<int, object[]>();
		private IEnumerable _valuesSource;

		public DataSeries()
		{
			ConnectionStrokeThickness = 1;
			SymbolStrokeThickness = 1;
		}

		public event EventHandler PlotElementLoaded;

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public string Label { get; set; }
		public object Symbol { get; set; }
		public object Connection { get; set; }
		public Style SymbolStyle { get; set; }
		public Style ConnectionStyle { get; set; }
		internal ShapeStyle SymbolShape { get; set; }
		internal ShapeStyle ConnectionShape { get; set; }
		public DataTemplate PointLabelTemplate { get; set; }
		public SeriesDisplay Display { get; set; }
		public double ConnectionStrokeThickness { get; set; }
		public Brush SymbolFill { get; set; }
		public Brush SymbolStroke { get; set; }
		public double SymbolStrokeThickness { get; set; }
		public ChartType? ChartType { get; set; }
		public string AxisX { get; set; }
		public string AxisY { get; set; }
		public Binding ValueBinding { get; set; }
		public DoubleCollection Values { get; set; }
		public object PointToolTip { get; set; }
		internal bool Dirty { get; set; }

		/// <summary>
		/// True while the series has no symbol of its own and the renderer's is used.
		/// </summary>
		internal bool IsDefaultSymbol
		{
			get { return Symbol == null; }
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		internal void FirePropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
		}

		public IEnumerable ValuesSource
		{
			get { return _valuesSource; }
			set { _valuesSource = value; Invalidate(); }
		}

		public virtual BindingBase[] MemberPaths
		{
			get { return ValueBinding == null ? null : new BindingBase[] { ValueBinding }; }
		}

		/// <summary>
		/// The rows of values, row 0 being the Y values; subclasses add their own rows.
		/// </summary>
		internal virtual IEnumerable[] GetValueSources()
		{
			return new IEnumerable[] { Values ?? ValuesSource ?? ResolvedRow(0) };
		}

		internal virtual string[] GetNames()
		{
			return new[] { "Values" };
		}

		protected IEnumerable ResolvedRow(int index)
		{
			object[] row;
			return _resolved.TryGetValue(index, out row) ? row : null;
		}

		/// <summary>
		/// Values after the series has had its say (a trend line replaces them by its fit).
		/// </summary>
		protected virtual double[,] ProcessValues(double[,] values)
		{
			return values;
		}

		public virtual void UpdateData()
		{
			Invalidate();
		}

		/// <summary>
		/// Tells the chart the series has changed.
		/// </summary>
		protected void Invalidate()
		{
			if (!notify)
				return;
			var chart = FindChart();
			if (chart != null)
				chart.InvalidateChart();
		}

		private C1Chart FindChart()
		{
			DependencyObject p = this;
			while (p != null && !(p is C1Chart))
				p = LogicalTreeHelper.GetParent(p) ?? VisualTreeHelper.GetParent(p);
			return p as C1Chart;
		}

		protected static void OnDPChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			((DataSeries)obj).UpdateData();
		}

		/// <summary>
		/// Reads the values from ItemsSource (numbers, or the ValueBinding of each item) and hands
		/// each item that reports changes to addInp.
		/// </summary>
		internal void PerformBinding(Action<System.ComponentModel.INotifyPropertyChanged> addInp)
		{
			var values = new List<object>();
			var proxy = new DataBindingProxy();
			foreach (object item in ItemsSource)
			{
				if (ValueBinding != null)
				{
					proxy.DataContext = item;
					values.Add(proxy.GetValue(ValueBinding));
					proxy.DataContext = null;
				}
				else
				{
					values.Add(item);
				}
				var inp = item as System.ComponentModel.INotifyPropertyChanged;
				if (inp != null && addInp != null)
					addInp(inp);
			}
			_resolved[0] = values.ToArray();
		}

		public DataPoint CreateDataPoint(int seriesIndex, int pointIndex)
		{
			return new DataPoint(this, seriesIndex, pointIndex, null);
		}

		public string GetElementName(int seriesIndex, int pointIndex)
		{
			return string.IsNullOrEmpty(Name) ? null : Name + "_" + pointIndex;
		}

		internal void FirePlotElementLoaded(object sender, EventArgs e)
		{
			var handler = PlotElementLoaded;
			if (handler != null)
				handler(sender, e);
		}

		string[] IDataSeriesInfo.GetDataNames()
		{
			return GetNames();
		}

		double[,] IDataSeriesInfo.GetValues()
		{
			IEnumerable[] sources = GetValueSources();
			var rows = new List<List<double>>();
			int count = 0;
			foreach (IEnumerable src in sources)
			{
				var row = new List<double>();
				if (src != null)
					foreach (object o in src)
						row.Add(ToDouble(o));
				rows.Add(row);
				count = Math.Max(count, row.Count);
			}
			if (count == 0)
				return null;
			var values = new double[rows.Count, count];
			for (int r = 0; r < rows.Count; r++)
				for (int i = 0; i < count; i++)
					values[r, i] = i < rows[r].Count ? rows[r][i] : (r == 1 ? i : double.NaN);
			return ProcessValues(values);
		}

		ValueCoordinate[] IDataSeriesInfo.GetValueCoordinates()
		{
			return new ValueCoordinate[0];
		}

		void IDataSeriesInfo.SetResolvedValues(int index, object[] values)
		{
			_resolved[index] = values;
		}

		private static double ToDouble(object o)
		{
			if (o == null)
				return double.NaN;
			if (o is DateTime)
				return ((DateTime)o).ToOADate();
			try
			{
				return Convert.ToDouble(o, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return double.NaN;
			}
			catch (InvalidCastException)
			{
				return double.NaN;
			}
		}
	}
}
