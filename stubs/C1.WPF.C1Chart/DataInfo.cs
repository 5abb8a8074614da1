// Stand-in for C1.WPF.C1Chart.DataInfo of the C1 WPF chart assembly (vendor library, not served).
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
	/// What a renderer learns from its series before drawing: counts, ranges and sums.
	/// </summary>
	internal class DataInfo
	{
		public int nser;
		public int npts;
		public int ndim;
		public double MinX, MaxX;
		public double[] MinVals = new double[1];
		public double[] MaxVals = new double[1];
		public double[,] Stacked = new double[1, 0];
		public double[] SumsAbs = new double[0];
	}
}
