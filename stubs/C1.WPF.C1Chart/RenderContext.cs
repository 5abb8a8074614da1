// Stand-in for C1.WPF.C1Chart.RenderContext of the C1 WPF chart assembly (vendor library, not served).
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
	/// State of one series while it is rendered: the renderer, the bounds and the points so far.
	/// </summary>
	public class RenderContext
	{
		private readonly List<Point3D> _points = new List<Point3D>();
		private readonly List<double> _previous = new List<double>();

		public RenderContext()
		{
		}

		internal RenderContext(IRenderer renderer, IDataSeriesInfo ds, int npts)
		{
			Renderer = renderer;
			DataSeries = ds;
			var br = renderer as BaseRenderer;
			if (br != null && br.CoordConverter != null)
				ViewBounds = br.CoordConverter.ViewBounds;
		}

		public IRenderer Renderer { get; set; }
		public IDataSeriesInfo DataSeries { get; set; }
		public Rect3D Bounds { get; set; }
		public Rect3D ViewBounds { get; set; }
		public Point3D Current { get; private set; }
		public bool XReversed { get; set; }
		public bool YReversed { get; set; }

		public Point3D[] Points3D
		{
			get { return _points.ToArray(); }
		}

		public double[] PreviousValues
		{
			get { return _previous.Count > 0 ? _previous.ToArray() : null; }
		}

		internal void SetPoint(int index, double x, double y, double z)
		{
			Current = new Point3D(x, y, z);
			while (_points.Count <= index)
				_points.Add(new Point3D(double.NaN, double.NaN, double.NaN));
			_points[index] = Current;
		}

		internal void SetPrevious(double value)
		{
			_previous.Add(value);
		}

		public double ConvertX(double x)
		{
			var br = Renderer as BaseRenderer;
			return br != null && br.CoordConverter != null ? br.CoordConverter.ConvertX(x) : x;
		}

		public double ConvertY(double y)
		{
			var br = Renderer as BaseRenderer;
			return br != null && br.CoordConverter != null ? br.CoordConverter.ConvertY(y) : y;
		}
	}
}
