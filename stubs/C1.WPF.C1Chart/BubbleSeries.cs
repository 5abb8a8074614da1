// Stand-in for C1.WPF.C1Chart.BubbleSeries of the C1 WPF chart assembly (vendor library, not served).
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
	/// A series whose points carry a bubble size (row 2).
	/// </summary>
	public class BubbleSeries : XYDataSeries
	{
		public IEnumerable SizeValuesSource { get; set; }

		internal override IEnumerable[] GetValueSources()
		{
			IEnumerable[] b = base.GetValueSources();
			return new IEnumerable[] { b[0], b[1], SizeValuesSource };
		}

		internal override string[] GetNames()
		{
			return new[] { "Values", "XValues", "SizeValues" };
		}
	}
}
