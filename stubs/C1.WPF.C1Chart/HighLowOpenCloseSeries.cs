// Stand-in for C1.WPF.C1Chart.HighLowOpenCloseSeries of the C1 WPF chart assembly (vendor library, not served).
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
	/// A high-low series that also carries open and close values (rows 4 and 5).
	/// </summary>
	public class HighLowOpenCloseSeries : HighLowSeries
	{
		public IEnumerable OpenValuesSource { get; set; }
		public IEnumerable CloseValuesSource { get; set; }

		internal override IEnumerable[] GetValueSources()
		{
			IEnumerable[] b = base.GetValueSources();
			return new IEnumerable[] { b[0], b[1], b[2], b[3], OpenValuesSource, CloseValuesSource };
		}

		internal override string[] GetNames()
		{
			return new[] { "Values", "XValues", "HighValues", "LowValues", "OpenValues", "CloseValues" };
		}
	}
}
