// Stand-in for C1.WPF.C1Chart.DataPoint of the C1 WPF chart assembly (vendor library, not served).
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
	/// One point of a series, as templates and tooltips see it.
	/// </summary>
	public class DataPoint
	{
		public DataPoint(DataSeries series, int seriesIndex, int pointIndex, object name)
		{
			Series = series;
			SeriesIndex = seriesIndex;
			PointIndex = pointIndex;
			Name = name;
		}

		public DataSeries Series { get; private set; }
		public int SeriesIndex { get; private set; }
		public int PointIndex { get; private set; }
		public object Name { get; private set; }

		public double Value
		{
			get
			{
				double[,] v = Series == null ? null : ((IDataSeriesInfo)Series).GetValues();
				return v == null || PointIndex < 0 || PointIndex >= v.GetLength(1) ? double.NaN : v[0, PointIndex];
			}
		}
	}
}
