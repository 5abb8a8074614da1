/*
 * Helpers that read bar items from an AVToolBar's DicBarItemAttribute entries. GetAttachItem keeps
 * top-level entries (empty Parent) whose AttachWho flags include Item, ordered by ODR.
 */
using DevExpress.Xpf.Bars;
using AlriVik.Infrastucture.Interface;
using System.Collections.Generic;
using System.Linq;

namespace AlriVik.Frame.ViewModel
{
	public class ToolBarDeploy
	{
		/// <summary>
		/// 根据需要呈现的工具条组获取需要呈现的按钮
		/// </summary>
		/// <param name="vmbar"></param>
		public static IEnumerable<BarItem> GetAttachItem(AVToolBar vmbar)
		{
			return vmbar.DicBarItemAttribute
				.Select(m => m.Value)
				.Where(m => string.IsNullOrEmpty(m.ToolBarAttribute.Parent) && (m.ToolBarAttribute.AttachWho & AttachType.Item) == AttachType.Item)
				.OrderBy(m => m.ToolBarAttribute.ODR)
				.Select(m => m.Bar);
		}

		/// <summary>
		/// 取得指定的barItem
		/// </summary>
		/// <param name="vmbar"></param>
		/// <param name="fieldName">字段名</param>
		/// <returns></returns>
		public static BarItem GetBarItem(AVToolBar vmbar, string fieldName)
		{
			// Looks up the entry registered under the field name and returns its bar item.
			return vmbar.DicBarItemAttribute[fieldName].Bar;
		}

		/// <summary>
		/// Flattens only one level: each item is followed by its BarSubItem children, and a child
		/// that is not a BarItem comes out as null.
		/// </summary>
		private static IEnumerable<BarItem> EachGetitems(IEnumerable<BarItem> items)
		{
			foreach (var item in items)
			{
				yield return item;
				var barSubItem = item as BarSubItem;
				if (barSubItem != null)
				{
					foreach (var el in barSubItem.Items)
					{
						yield return el as BarItem;
					}
				}
			}
		}

	}
}
