// Stand-in for C1.WPF.C1Chart.PieOptions of the C1 WPF chart assembly (vendor library, not served).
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
	/// Pie settings a chart carries as attached properties.
	/// </summary>
	public static class PieOptions
	{
		public static readonly DependencyProperty StartingAngleProperty =
			DependencyProperty.RegisterAttached("StartingAngle", typeof(double), typeof(PieOptions), new PropertyMetadata(0.0));
		public static readonly DependencyProperty DirectionProperty =
			DependencyProperty.RegisterAttached("Direction", typeof(SweepDirection), typeof(PieOptions), new PropertyMetadata(SweepDirection.Counterclockwise));
		public static readonly DependencyProperty SeriesLabelTemplateProperty =
			DependencyProperty.RegisterAttached("SeriesLabelTemplate", typeof(DataTemplate), typeof(PieOptions), new PropertyMetadata(null));

		public static double GetStartingAngle(DependencyObject obj)
		{
			return (double)obj.GetValue(StartingAngleProperty);
		}

		public static void SetStartingAngle(DependencyObject obj, double value)
		{
			obj.SetValue(StartingAngleProperty, value);
		}

		public static SweepDirection GetDirection(DependencyObject obj)
		{
			return (SweepDirection)obj.GetValue(DirectionProperty);
		}

		public static void SetDirection(DependencyObject obj, SweepDirection value)
		{
			obj.SetValue(DirectionProperty, value);
		}

		public static DataTemplate GetSeriesLabelTemplate(DependencyObject obj)
		{
			return (DataTemplate)obj.GetValue(SeriesLabelTemplateProperty);
		}

		public static void SetSeriesLabelTemplate(DependencyObject obj, DataTemplate value)
		{
			obj.SetValue(SeriesLabelTemplateProperty, value);
		}

		/// <summary>
		/// Back to the defaults.
		/// </summary>
		public static void Reset(DependencyObject obj)
		{
			obj.ClearValue(StartingAngleProperty);
			obj.ClearValue(DirectionProperty);
			obj.ClearValue(SeriesLabelTemplateProperty);
		}
	}
}
