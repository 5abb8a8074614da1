// Stand-in for C1.WPF.C1Chart.Axis of the C1 WPF chart assembly (vendor library, not served).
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
	/// Settings of one chart axis.
	/// </summary>
	public class Axis : Control
	{
		public static readonly DependencyProperty MajorGridStrokeProperty =
			DependencyProperty.Register("MajorGridStroke", typeof(Brush), typeof(Axis), new PropertyMetadata(null));
		public static readonly DependencyProperty MinorGridStrokeProperty =
			DependencyProperty.Register("MinorGridStroke", typeof(Brush), typeof(Axis), new PropertyMetadata(null));

		public Axis()
		{
			AutoMin = true;
			AutoMax = true;
			Visible = true;
			MajorTickHeight = 3;
			MinorTickHeight = 2;
			MajorTickThickness = 1;
			MinorTickThickness = 1;
			MajorGridStrokeThickness = 0.5;
			LogBase = double.NaN;
		}

		public Axis(AxisType axisType) : this()
		{
			AxisType = axisType;
		}

		/// <summary>
		/// These are plain properties in this stub, so setting one, such as Min or Max, neither
		/// notifies anyone nor redraws a chart. In the C1 chart, changing an axis setting updates
		/// the plot.
		/// </summary>
		public C1Chart Chart { get; set; }
		public AxisType AxisType { get; set; }
		public AxisPosition Position { get; set; }
		public bool IsTime { get; set; }
		public double AnnoAngle { get; set; }
		public string AnnoFormat { get; set; }
		public AnnoPosition AnnoPosition { get; set; }
		public double MajorTickHeight { get; set; }
		public double MinorTickHeight { get; set; }
		public double MajorTickThickness { get; set; }
		public double MinorTickThickness { get; set; }
		public Brush MajorTickStroke { get; set; }
		public double MajorGridStrokeThickness { get; set; }
		public DoubleCollection MajorGridStrokeDashes { get; set; }
		public bool AutoMin { get; set; }
		public bool AutoMax { get; set; }
		public double Min { get; set; }
		public double Max { get; set; }
		public double MajorUnit { get; set; }
		public double LogBase { get; set; }
		public bool Reversed { get; set; }
		public bool Visible { get; set; }
		public object Title { get; set; }

		/// <summary>
		/// Scroll position of the visible part (0 to 1), its share of the whole range, and the
		/// step one scroll moves it by.
		/// </summary>
		public double Value { get; set; } = 0.5;
		public double Scale { get; set; } = 1;
		public double Change { get; set; } = 0.1;

		public event EventHandler<AnnoCreatedEventArgs> AnnoCreated;

		internal void FireAnnoCreated(AnnoCreatedEventArgs args)
		{
			var handler = AnnoCreated;
			if (handler != null)
				handler(this, args);
		}

		public Brush MajorGridStroke
		{
			get { return (Brush)GetValue(MajorGridStrokeProperty); }
			set { SetValue(MajorGridStrokeProperty, value); }
		}

		public Brush MinorGridStroke
		{
			get { return (Brush)GetValue(MinorGridStrokeProperty); }
			set { SetValue(MinorGridStrokeProperty, value); }
		}
	}
}
