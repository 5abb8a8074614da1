// Stand-in for C1.WPF.C1Chart.StyleGenerator of the C1 WPF chart assembly (vendor library, not served).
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
	/// Hands out the fill of each series or point in turn, from the custom brushes when set and
	/// otherwise from evenly spread hues.
	/// </summary>
	internal class StyleGenerator
	{
		private int _next;

		public ColorGeneration Palette { get; set; }
		public Brush[] CustomBrushes { get; set; }
		public Func<Brush, Brush> CustomBrushConverter { get; set; }

		public void Reset()
		{
			_next = 0;
		}

		public ShapeStyle Next()
		{
			return Next(true);
		}

		public ShapeStyle Next(bool filled)
		{
			ShapeStyle style = GetStyle(_next++);
			if (!filled)
				style.Fill = null;
			return style;
		}

		public ShapeStyle GetStyle(int index)
		{
			Brush brush;
			if (CustomBrushes != null && CustomBrushes.Length > 0)
				brush = CustomBrushes[index % CustomBrushes.Length];
			else
				brush = new SolidColorBrush(FromHue((index * 0.381966 + (int)Palette * 0.05) % 1.0));
			if (CustomBrushConverter != null)
				brush = CustomBrushConverter(brush);
			return new ShapeStyle { Fill = brush, Stroke = brush, StrokeThickness = 1 };
		}

		private static Color FromHue(double h)
		{
			double r = Math.Abs(h * 6 - 3) - 1, g = 2 - Math.Abs(h * 6 - 2), b = 2 - Math.Abs(h * 6 - 4);
			Func<double, byte> c = v => (byte)(55 + 170 * Math.Max(0, Math.Min(1, v)));
			return Color.FromRgb(c(r), c(g), c(b));
		}
	}
}
