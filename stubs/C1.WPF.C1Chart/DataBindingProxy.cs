// Stand-in for C1.WPF.C1Chart.DataBindingProxy of the C1 WPF chart assembly (vendor library, not served).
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
	/// Evaluates a binding against whatever item is its data context.
	/// </summary>
	internal class DataBindingProxy : FrameworkElement
	{
		private static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(object), typeof(DataBindingProxy), new PropertyMetadata(null));

		public object GetValue(BindingBase binding)
		{
			BindingOperations.SetBinding(this, ValueProperty, binding);
			object value = GetValue(ValueProperty);
			BindingOperations.ClearBinding(this, ValueProperty);
			return value;
		}
	}
}
