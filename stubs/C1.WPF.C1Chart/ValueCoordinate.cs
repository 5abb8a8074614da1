// Stand-in for C1.WPF.C1Chart.ValueCoordinate of the C1 WPF chart assembly (vendor library, not served).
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
	/// Where one value of a series stands on the chart.
	/// </summary>
	public class ValueCoordinate
	{
	}
}
