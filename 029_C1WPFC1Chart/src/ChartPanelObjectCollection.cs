/*
 * Keeps a panel's BaseChildren list and event wiring in step with this observable collection. Each
 * insert, replace, remove or clear attaches or detaches the item's events, mirrors the change at
 * the same index in BaseChildren, and sets or clears the item's Panel back-reference.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// ChartPanelObject などを格納するコレクション クラス。
	/// </summary>
	public class ChartPanelObjectCollection : ObservableCollection<ChartPanelObject>
	{
		ChartPanel _panel;

		internal ChartPanelObjectCollection(ChartPanel panel)
		{
			_panel = panel;
		}

		protected override void ClearItems()
		{
			// Items are detached here because after base.ClearItems they can no longer be
			// enumerated.
			foreach (ChartPanelObject o in this)
			{
				_panel.DetachEvents(o, o.Action);
				o.Panel = null;
			}
			base.ClearItems();
			_panel.BaseChildren.Clear();
		}

		protected override void InsertItem(int index, ChartPanelObject item)
		{
			base.InsertItem(index, item);
			_panel.AttachEvents(item, item.Action);
			// IInputElement の代わりに UIElement を使う。ItemCollection が IInputElement にキャストできるようにするため。
			_panel.BaseChildren.Insert(index, item);
			item.Panel = _panel;
		}

		protected override void RemoveItem(int index)
		{
			// The item is read before base.RemoveItem so it can still be unhooked once it leaves
			// the list.
			var co = this[index];
			_panel.DetachEvents(co, co.Action);
			base.RemoveItem(index);
			_panel.BaseChildren.RemoveAt(index);
			co.Panel = null;
		}

		protected override void SetItem(int index, ChartPanelObject item)
		{
			_panel.DetachEvents(this[index], this[index].Action);
			this[index].Panel = null;
			base.SetItem(index, item);
			_panel.BaseChildren[index] = item;
			_panel.AttachEvents(item, item.Action);
			item.Panel = _panel;
		}
	}
}
