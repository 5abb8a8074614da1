// Stand-in for C1.WPF.C1Chart.Trackball of the C1 WPF chart assembly (vendor library, not served).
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
	/// Mouse rotation of the 3D view. The stand-in keeps its settings and turns nothing.
	/// </summary>
	internal class Trackball
	{
		public bool Enabled { get; set; }
		public List<Viewport3D> Slaves { get; } = new List<Viewport3D>();

		public void Attach(FrameworkElement element, object action)
		{
		}

		public void Detach(FrameworkElement element)
		{
		}
	}
}
