// Stand-in for C1.WPF.C1Chart.ChartData of the C1 WPF chart assembly (vendor library, not served).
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
	/// The data of a chart: its series, the item names and the renderer that draws them.
	/// </summary>
	public class ChartData : FrameworkElement
	{
		private IEnumerable _itemNames;

		public ChartData()
		{
			Children = new DataSeriesCollection();
			Children.CollectionChanged += (s, e) => OnDataChanged();
			Styles = new Collection<Style>();
		}

		public event EventHandler DataChanged;

		public DataSeriesCollection Children { get; private set; }
		public IEnumerable ItemsSource { get; set; }
		public BindingBase ItemNameBinding { get; set; }
		public Aggregate Aggregate { get; set; }
		public IRenderer Renderer { get; set; }
		public Collection<Style> Styles { get; private set; }
		internal object[] ItemNamesInternal { get; set; }

		public IEnumerable ItemNames
		{
			get { return _itemNames; }
			set
			{
				_itemNames = value;
				ItemNamesInternal = value == null ? null : new List<object>(System.Linq.Enumerable.Cast<object>(value)).ToArray();
				OnDataChanged();
			}
		}

		public void Reset()
		{
			Children.Clear();
			ItemsSource = null;
			ItemNames = null;
			ItemNameBinding = null;
			Aggregate = Aggregate.None;
		}

		private void OnDataChanged()
		{
			var handler = DataChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
