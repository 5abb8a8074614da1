// Stand-in for C1.WPF.C1Chart.XYDataSeries of the C1 WPF chart assembly (vendor library, not served).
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
	/// A series whose points also carry X values (row 1).
	/// </summary>
	public class XYDataSeries : DataSeries
	{
		private IEnumerable _xValuesSource;

		public IEnumerable XValuesSource
		{
			get { return _xValuesSource; }
			set { _xValuesSource = value; Invalidate(); }
		}

		internal override IEnumerable[] GetValueSources()
		{
			return new IEnumerable[] { base.GetValueSources()[0], XValuesSource ?? ResolvedRow(1) };
		}

		internal override string[] GetNames()
		{
			return new[] { "Values", "XValues" };
		}
	}
}
