// Stand-in for C1.WPF.C1Chart.DataBindingHelper of the C1 WPF chart assembly (vendor library, not served).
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
	internal static class DataBindingHelper
	{
		/// <summary>
		/// Series made from the items' own properties; the stand-in makes none, so only the
		/// series the program adds are drawn.
		/// </summary>
		public static void AutoCreateSeries(C1Chart chart, IEnumerable data)
		{
		}
	}
}
