// Stand-in for C1.WPF.C1Chart.ChartView of the C1 WPF chart assembly (vendor library, not served).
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
	/// The plot area of a chart: its axes and the element the renderer draws into. A 3D renderer
	/// draws into a ChartViewport; the plain stand-in view is an empty canvas.
	/// </summary>
	public class ChartView : FrameworkElement
	{
		public static readonly DependencyProperty BackgroundProperty =
			DependencyProperty.Register("Background", typeof(Brush), typeof(ChartView), new PropertyMetadata(null));
		public static readonly DependencyProperty ForegroundProperty =
			DependencyProperty.Register("Foreground", typeof(Brush), typeof(ChartView), new PropertyMetadata(null));
		public static readonly DependencyProperty PlotBackgroundProperty =
			DependencyProperty.Register("PlotBackground", typeof(Brush), typeof(ChartView), new PropertyMetadata(null));
		public static readonly DependencyProperty AttachedToCameraProperty =
			DependencyProperty.RegisterAttached("AttachedToCamera", typeof(bool), typeof(ChartView), new PropertyMetadata(false));

		private IRenderer _renderer;
		private ChartViewport _viewport;
		private readonly Canvas _plainView = new Canvas();

		public ChartView()
		{
			AxisX = new Axis(AxisType.X);
			AxisY = new Axis(AxisType.Y);
			AxisZ = new Axis(AxisType.Z);
			Axes = new AxisCollection();
		}

		public C1Chart Chart { get; set; }
		public Axis AxisX { get; private set; }
		public Axis AxisY { get; private set; }
		public Axis AxisZ { get; private set; }
		public AxisCollection Axes { get; private set; }
		public DataTemplate ViewTemplate { get; set; }

		public Brush Background
		{
			get { return (Brush)GetValue(BackgroundProperty); }
			set { SetValue(BackgroundProperty, value); }
		}

		public Brush Foreground
		{
			get { return (Brush)GetValue(ForegroundProperty); }
			set { SetValue(ForegroundProperty, value); }
		}

		public Brush PlotBackground
		{
			get { return (Brush)GetValue(PlotBackgroundProperty); }
			set { SetValue(PlotBackgroundProperty, value); }
		}

		public static bool GetAttachedToCamera(DependencyObject obj)
		{
			return (bool)obj.GetValue(AttachedToCameraProperty);
		}

		public static void SetAttachedToCamera(DependencyObject obj, bool value)
		{
			obj.SetValue(AttachedToCameraProperty, value);
		}

		public IRenderer Renderer
		{
			get { return _renderer; }
			set
			{
				_renderer = value;
				if (value is IView3DRenderer && _viewport == null)
					_viewport = new ChartViewport(this);
			}
		}

		internal ChartViewport Viewport
		{
			get { return _renderer is IView3DRenderer ? _viewport : null; }
		}

		internal FrameworkElement ViewElement
		{
			get { return Viewport != null ? (FrameworkElement)Viewport.Canvas : _plainView; }
		}

		internal void Rebuild(double width, double height)
		{
			if (Viewport != null)
				Viewport.Rebuild();
		}

		internal void ResetInternal()
		{
			if (_viewport != null)
				_viewport.Reset();
			Axes.Clear();
		}
	}
}
