// Stand-in for C1.WPF.C1Chart.LegendItem of the C1 WPF chart assembly (vendor library, not served).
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
	/// One legend entry: its label and the series it stands for.
	/// </summary>
	public class LegendItem
	{
		public LegendItem(object label, IDataSeriesInfo series)
		{
			Label = label;
			Series = series;
		}

		public object Label { get; private set; }
		public IDataSeriesInfo Series { get; private set; }
	}
}
