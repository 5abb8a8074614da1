// Stand-in for C1.WPF.C1Chart.BarColumnOptions of the C1 WPF chart assembly (vendor library, not served).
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
	/// Bar and column settings a chart carries as attached properties.
	/// </summary>
	public static class BarColumnOptions
	{
		/// <summary>
		/// In this stub these attached properties have no change callback, so setting one on a
		/// chart does not redraw it, as it would in the C1 chart.
		/// </summary>
		public static readonly DependencyProperty RadiusXProperty =
			DependencyProperty.RegisterAttached("RadiusX", typeof(double), typeof(BarColumnOptions), new PropertyMetadata(0.0));
		public static readonly DependencyProperty RadiusYProperty =
			DependencyProperty.RegisterAttached("RadiusY", typeof(double), typeof(BarColumnOptions), new PropertyMetadata(0.0));
		public static readonly DependencyProperty SizeProperty =
			DependencyProperty.RegisterAttached("Size", typeof(double), typeof(BarColumnOptions), new PropertyMetadata(0.7));

		public static double GetRadiusX(DependencyObject obj)
		{
			return (double)obj.GetValue(RadiusXProperty);
		}

		public static void SetRadiusX(DependencyObject obj, double value)
		{
			obj.SetValue(RadiusXProperty, value);
		}

		public static double GetRadiusY(DependencyObject obj)
		{
			return (double)obj.GetValue(RadiusYProperty);
		}

		public static void SetRadiusY(DependencyObject obj, double value)
		{
			obj.SetValue(RadiusYProperty, value);
		}

		public static double GetSize(DependencyObject obj)
		{
			return (double)obj.GetValue(SizeProperty);
		}

		public static void SetSize(DependencyObject obj, double value)
		{
			obj.SetValue(SizeProperty, value);
		}

		/// <summary>
		/// Back to the defaults.
		/// </summary>
		public static void Reset(DependencyObject obj)
		{
			obj.ClearValue(RadiusXProperty);
			obj.ClearValue(RadiusYProperty);
			obj.ClearValue(SizeProperty);
		}
	}
}
