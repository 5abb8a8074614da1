// Stand-in for C1.WPF.C1Chart.HighLowSeries of the C1 WPF chart assembly (vendor library, not served).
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
	/// A series whose points span a high and a low value (rows 2 and 3).
	/// </summary>
	public class HighLowSeries : XYDataSeries
	{
		public IEnumerable HighValuesSource { get; set; }
		public IEnumerable LowValuesSource { get; set; }

		internal override IEnumerable[] GetValueSources()
		{
			IEnumerable[] b = base.GetValueSources();
			return new IEnumerable[] { b[0] ?? HighValuesSource, b[1], HighValuesSource, LowValuesSource };
		}

		internal override string[] GetNames()
		{
			return new[] { "Values", "XValues", "HighValues", "LowValues" };
		}
	}
}
