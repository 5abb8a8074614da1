// Stand-in for C1.WPF.C1Chart.BubbleOptions of the C1 WPF chart assembly (vendor library, not served).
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
	/// Bubble settings a chart carries as attached properties.
	/// </summary>
	public static class BubbleOptions
	{
		public static readonly DependencyProperty MaxSizeProperty =
			DependencyProperty.RegisterAttached("MaxSize", typeof(Size), typeof(BubbleOptions), new PropertyMetadata(new Size(40, 40)));
		public static readonly DependencyProperty MinSizeProperty =
			DependencyProperty.RegisterAttached("MinSize", typeof(Size), typeof(BubbleOptions), new PropertyMetadata(new Size(5, 5)));
		public static readonly DependencyProperty ScaleProperty =
			DependencyProperty.RegisterAttached("Scale", typeof(BubbleScale), typeof(BubbleOptions), new PropertyMetadata(BubbleScale.Diameter));

		public static Size GetMaxSize(DependencyObject obj)
		{
			return (Size)obj.GetValue(MaxSizeProperty);
		}

		public static void SetMaxSize(DependencyObject obj, Size value)
		{
			obj.SetValue(MaxSizeProperty, value);
		}

		public static Size GetMinSize(DependencyObject obj)
		{
			return (Size)obj.GetValue(MinSizeProperty);
		}

		public static void SetMinSize(DependencyObject obj, Size value)
		{
			obj.SetValue(MinSizeProperty, value);
		}

		public static BubbleScale GetScale(DependencyObject obj)
		{
			return (BubbleScale)obj.GetValue(ScaleProperty);
		}

		public static void SetScale(DependencyObject obj, BubbleScale value)
		{
			obj.SetValue(ScaleProperty, value);
		}

		/// <summary>
		/// Back to the defaults.
		/// </summary>
		public static void Reset(DependencyObject obj)
		{
			obj.ClearValue(MaxSizeProperty);
			obj.ClearValue(MinSizeProperty);
			obj.ClearValue(ScaleProperty);
		}
	}
}
