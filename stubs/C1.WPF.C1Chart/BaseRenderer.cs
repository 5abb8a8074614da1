// Stand-in for C1.WPF.C1Chart.BaseRenderer of the C1 WPF chart assembly (vendor library, not served).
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
	/// Base of the chart renderers: the series to draw, the data ranges and the chart settings
	/// they draw with. The stand-in draws nothing itself.
	/// </summary>
	public abstract class BaseRenderer : DependencyObject, IRenderer, IAxisController
	{
		internal DataInfo _dataInfo = new DataInfo();
		private readonly List<IDataSeriesInfo> _series = new List<IDataSeriesInfo>();

		protected BaseRenderer()
		{
			Dirty = true;
		}

		internal List<IDataSeriesInfo> Series
		{
			get { return _series; }
		}

		public bool Dirty { get; set; }
		public object Visual { get; set; }
		public ChartType ChartType { get; set; }
		public object[] ItemNames { get; set; }
		internal StyleGenerator StyleGen { get; set; }
		public Collection<Style> Styles { get; set; }
		public ICoordConverter CoordConverter { get; set; }
		public object Symbol { get; set; }
		public object Connection { get; set; }
		public ColorScheme ColorScheme { get; set; }
		public bool Inverted { get; set; }
		public bool IsStacked { get; set; }
		public bool IsStacked100 { get; set; }
		public double SizeX { get; set; } = 0.7;

		internal C1Chart Chart
		{
			get { return Visual as C1Chart; }
		}

		internal virtual AxisView AxisView
		{
			get { return AxisView.Cartseian; }
		}

		public void AddSeries(IDataSeriesInfo series)
		{
			_series.Add(series);
			Dirty = true;
		}

		public void Clear()
		{
			_series.Clear();
			Dirty = true;
		}

		internal virtual void ArrangeLabels(Matrix3D m3, Matrix m2)
		{
		}

		internal virtual void AdjustAxisInternal(IAxis ax, double delta)
		{
		}

		void IAxisController.AdjustAxis(IAxis ax, double delta)
		{
			AdjustAxisInternal(ax, delta);
		}

		/// <summary>
		/// One legend entry for each series that is not hidden from the legend.
		/// </summary>
		internal void UpdateLegend(LegendItems items)
		{
			items.Clear();
			foreach (IDataSeriesInfo s in _series)
			{
				var ds = s as DataSeries;
				if (ds != null && (ds.Display & SeriesDisplay.HideLegend) != 0)
					continue;
				items.Add(new LegendItem(s.Label, s));
			}
		}

		/// <summary>
		/// Counts the series and points and finds the ranges and sums the drawing scales to.
		/// </summary>
		internal void AnalyzeData(bool stacked)
		{
			var info = new DataInfo();
			info.nser = _series.Count;
			var all = new List<double[,]>();
			foreach (IDataSeriesInfo s in _series)
			{
				double[,] v = s.GetValues();
				all.Add(v);
				if (v != null)
				{
					info.npts = Math.Max(info.npts, v.GetLength(1));
					info.ndim = Math.Max(info.ndim, v.GetLength(0));
				}
			}
			double minX = double.MaxValue, maxX = double.MinValue;
			double minV = double.MaxValue, maxV = double.MinValue;
			info.Stacked = new double[1, info.npts];
			info.SumsAbs = new double[info.nser];
			var pos = new double[info.npts];
			var neg = new double[info.npts];
			for (int s = 0; s < all.Count; s++)
			{
				double[,] v = all[s];
				if (v == null)
					continue;
				for (int i = 0; i < v.GetLength(1); i++)
				{
					double y = v[0, i];
					if (v.GetLength(0) >= 2 && !double.IsNaN(v[1, i]))
					{
						minX = Math.Min(minX, v[1, i]);
						maxX = Math.Max(maxX, v[1, i]);
					}
					if (double.IsNaN(y))
						continue;
					info.SumsAbs[s] += Math.Abs(y);
					info.Stacked[0, i] += Math.Abs(y);
					if (y >= 0) pos[i] += y; else neg[i] += y;
					minV = Math.Min(minV, y);
					maxV = Math.Max(maxV, y);
				}
			}
			if (stacked)
			{
				minV = double.MaxValue;
				maxV = double.MinValue;
				for (int i = 0; i < info.npts; i++)
				{
					minV = Math.Min(minV, neg[i]);
					maxV = Math.Max(maxV, pos[i]);
				}
				if (IsStacked100)
				{
					minV = minV < 0 ? -1 : 0;
					maxV = maxV > 0 ? 1 : 0;
				}
			}
			info.MinX = minX == double.MaxValue ? 0 : minX;
			info.MaxX = maxX == double.MinValue ? 0 : maxX;
			info.MinVals = new double[] { minV == double.MaxValue ? 0 : minV };
			info.MaxVals = new double[] { maxV == double.MinValue ? 0 : maxV };
			_dataInfo = info;
		}

		/// <summary>
		/// Number of series drawn side by side in one cluster.
		/// </summary>
		internal int[] NClustered(bool clustered)
		{
			return new int[] { clustered && !IsStacked ? _series.Count : (_series.Count > 0 ? 1 : 0) };
		}

		internal double GetClusterWidth()
		{
			return SizeX;
		}

		internal double GetOrigin()
		{
			return double.NaN;
		}

		/// <summary>
		/// Shows the series' tooltip on the element.
		/// </summary>
		internal void AttachTooltip(DataSeries ds, FrameworkElement element)
		{
			if (ds != null && element != null && ds.ToolTip != null)
				element.ToolTip = ds.ToolTip;
		}
	}
}
