// Stand-in for C1.WPF.C1Chart.FunctionSeries of the C1 WPF chart assembly (vendor library, not served).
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
	/// A line sampled from a function over an X range; Min and Max bound the range (NaN: the
	/// data's own), SampleCount is the number of samples.
	/// </summary>
	public class FunctionSeries : XYDataSeries
	{
		public FunctionSeries()
		{
			Min = double.NaN;
			Max = double.NaN;
			SampleCount = 100;
		}

		public double Min { get; set; }
		public double Max { get; set; }
		public int SampleCount { get; set; }

		/// <summary>
		/// Whether a failed calculation throws; otherwise it gives no values.
		/// </summary>
		public bool ThrowException { get; set; }

		protected void FireException(string message)
		{
			if (ThrowException)
				throw new InvalidOperationException(message);
		}
	}
}
