// Stand-in for C1.WPF.C1Chart.AxisCanvas of the C1 WPF chart assembly (vendor library, not served).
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
	/// Base of an axis drawing: the axis it shows, its range and its labels.
	/// </summary>
	internal abstract class AxisCanvas : Canvas, IAxis
	{
		protected Axis _axis;
		protected double _min, _max;
		protected List<double> _vals = new List<double>();
		protected List<object> _lbls = new List<object>();

		protected AxisCanvas(Axis ax)
		{
			_axis = ax ?? new Axis();
			_min = _axis.Min;
			_max = _axis.Max;
		}

		internal Axis Axis
		{
			get { return _axis; }
		}

		internal C1Chart Chart
		{
			get { return _axis.Chart; }
			set { _axis.Chart = value; }
		}

		internal double AnnoAngleInternal
		{
			get { return _axis.AnnoAngle; }
		}

		internal double MajorTickHeightInternal
		{
			get { return _axis.MajorTickHeight; }
		}

		internal bool ReversedInternal
		{
			get { return _axis.Reversed; }
		}

		private UIElement _titleElement;

		/// <summary>
		/// The title as an element; a title given as text is shown in a text block.
		/// </summary>
		internal UIElement TitleInternal
		{
			get
			{
				if (_axis.Title == null)
					return null;
				var el = _axis.Title as UIElement;
				if (el != null)
					return el;
				var tb = _titleElement as TextBlock;
				if (tb == null)
					_titleElement = tb = new TextBlock();
				tb.Text = Convert.ToString(_axis.Title);
				return tb;
			}
		}

		/// <summary>
		/// Labels at round values over the axis range, or the item names where given, unless
		/// the renderer has already set the labels.
		/// </summary>
		internal void CreateLabels(object[] itemNames)
		{
			if (_vals.Count > 0)
				return;
			ValueLabels vl = ValueLabels.Create(_min, _max, this);
			object[] lbls = vl.Lbls;
			if (itemNames != null)
			{
				lbls = new object[vl.Vals.Length];
				for (int i = 0; i < lbls.Length; i++)
				{
					int k = (int)Math.Round(vl.Vals[i]);
					lbls[i] = k >= 0 && k < itemNames.Length && k == vl.Vals[i] ? itemNames[k] : null;
				}
			}
			AddLabels(vl.Vals, lbls);
		}

		/// <summary>
		/// The element that shows one label.
		/// </summary>
		internal UIElement CreateAnno(double val, object s)
		{
			var el = s as UIElement;
			if (el != null)
				return el;
			if (s == null)
				return null;
			return new TextBlock { Text = s as string ?? Format(s) };
		}

		/// <summary>
		/// Takes the title element out of the box that showed it.
		/// </summary>
		internal void DetachTitle(FrameworkElement title, Decorator box)
		{
			if (box != null && title != null && box.Child == title)
				box.Child = null;
		}

		public virtual double Min
		{
			get { return _min; }
			set { _min = value; }
		}

		public virtual double Max
		{
			get { return _max; }
			set { _max = value; }
		}

		public virtual AxisType AxisType
		{
			get { return _axis.AxisType; }
		}

		public virtual bool Visible
		{
			get { return _axis.Visible; }
			set { _axis.Visible = value; }
		}

		public virtual double MajorUnit
		{
			get { return _axis.MajorUnit; }
		}

		public virtual bool IsTime
		{
			get { return _axis.IsTime; }
		}

		public virtual string AnnoFormat
		{
			get { return _axis.AnnoFormat; }
		}

		public virtual double LogBase
		{
			get { return _axis.LogBase; }
		}

		/// <summary>
		/// Back to the axis's own limits, or no limits where it scales itself.
		/// </summary>
		internal void ResetLimits()
		{
			_min = _axis.AutoMin ? double.NaN : _axis.Min;
			_max = _axis.AutoMax ? double.NaN : _axis.Max;
		}

		public virtual void ClearLabels()
		{
			_vals.Clear();
			_lbls.Clear();
		}

		public virtual void AddLabels(double[] vals, object[] lbls)
		{
			for (int i = 0; i < vals.Length; i++)
			{
				_vals.Add(vals[i]);
				_lbls.Add(lbls != null && i < lbls.Length ? lbls[i] : null);
			}
		}

		public virtual string Format(double val)
		{
			if (IsTime)
				return Format((object)DateTime.FromOADate(val));
			return string.IsNullOrEmpty(AnnoFormat) ? val.ToString() : val.ToString(AnnoFormat);
		}

		public virtual string Format(object val)
		{
			var f = val as IFormattable;
			if (f != null && !string.IsNullOrEmpty(AnnoFormat))
				return f.ToString(AnnoFormat, null);
			return Convert.ToString(val);
		}

		public virtual int GetAnnoNumber()
		{
			return _vals.Count;
		}

		public virtual double FromData(double val)
		{
			return double.IsNaN(LogBase) ? val : Math.Log(val, LogBase);
		}

		public virtual double ToData(double val)
		{
			return double.IsNaN(LogBase) ? val : Math.Pow(LogBase, val);
		}
	}
}
