// Stand-in for C1.WPF.C1Chart.C1ChartLegend of the C1 WPF chart assembly (vendor library, not served).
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
	/// The legend beside a chart.
	/// </summary>
	public class C1ChartLegend : ItemsControl
	{
		public Orientation Orientation { get; set; }
		public object Title { get; set; }
	}
}
