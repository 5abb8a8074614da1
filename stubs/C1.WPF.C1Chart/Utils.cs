// Stand-in for C1.WPF.C1Chart.Utils of the C1 WPF chart assembly (vendor library, not served).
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
	internal static class Utils
	{
		public static DependencyProperty RegisterProperty(string name, Type type, Type owner, PropertyChangedCallback callback, object defaultValue)
		{
			return DependencyProperty.Register(name, type, owner, new PropertyMetadata(defaultValue, callback));
		}

		/// <summary>
		/// Unit normal of a direction: the direction turned a quarter.
		/// </summary>
		public static Point GetNormal(Point tangent)
		{
			double len = Math.Sqrt(tangent.X * tangent.X + tangent.Y * tangent.Y);
			return len == 0 ? new Point() : new Point(tangent.Y / len, -tangent.X / len);
		}

		/// <summary>
		/// The size an element wants when nothing limits it.
		/// </summary>
		public static Size GetSize(object element)
		{
			var ui = element as UIElement;
			if (ui == null)
				return new Size();
			ui.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			return ui.DesiredSize;
		}

		public static bool GetIsClustered(bool defaultValue, object symbol)
		{
			return defaultValue;
		}

		/// <summary>
		/// Decimals needed to tell apart values that differ by diff.
		/// </summary>
		public static int NicePrecision(double diff)
		{
			if (diff <= 0 || double.IsNaN(diff) || double.IsInfinity(diff))
				return 0;
			return Math.Max(0, -(int)Math.Floor(Math.Log10(diff)));
		}

		/// <summary>
		/// A template that makes one plot element of the given type.
		/// </summary>
		public static DataTemplate CreatePETemplate(Type type)
		{
			var dt = new DataTemplate();
			dt.VisualTree = new FrameworkElementFactory(type);
			dt.Seal();
			return dt;
		}
	}
}
