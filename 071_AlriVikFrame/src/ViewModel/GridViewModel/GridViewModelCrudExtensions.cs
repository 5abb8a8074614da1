/*
 * Extension methods that remove grid rows with an optional yes/no prompt. The async variants start
 * a task that only marshals the work to the dispatcher, so the message box and the collection
 * changes run on the UI thread. A single row goes through GridViewModel.Remove with confirmation
 * on. A collection is confirmed once with its row count, then each row is removed and passed to
 * doAfter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture.Utility;
using AlriVik.Resource;
using System.Collections.Generic;

namespace AlriVik.Frame.ViewModel.GridViewModel
{
	public static class GridViewModelCrudExtensions
	{
		#region 行为封装
		//name 子类扩展

		public static Task RemoveConfirmAsync<T>(this GridViewModel<T> gv, T row) where T : IModel, new()
		{
			// A null row completes at once without prompting.
			if (row == null)
			{
				return Task.CompletedTask;
			}
			return Task.Factory.StartNew(() =>
			{
				DispatcherUtil.Invoke(() => { gv.RemoveConfirm(row); });
			});
		}
		public static void RemoveConfirm<T>(this GridViewModel<T> gv, T row) where T : IModel, new()
		{
			gv.Remove(row, true);
		}

		public static Task RemoveCollectionConfirmAsync<T>(this GridViewModel<T> gv, IEnumerable<T> rows, Action<T> doAfter = null) where T : IModel, new()
		{
			return Task.Factory.StartNew(() =>
			{
				DispatcherUtil.Invoke(() => { gv.RemoveCollection(rows, true, doAfter); });
			});
		}
		public static void RemoveCollection<T>(this GridViewModel<T> gv, IEnumerable<T> rows, bool showConfirm = false, Action<T> doAfter = null) where T : IModel, new()
		{
			if (showConfirm && Messagebox.MessageShow(string.Format("确定要删除{0}条记录么？", rows.Count()),
				MessageBoxImage.Question) != MessageBoxResult.Yes)
			{
				return;
			}

			if (rows != null)
			{
				foreach (var item in rows)
				{
					// Removed without a per-row prompt, since the single confirmation already
					// covered the batch.
					gv.Remove(item);
					doAfter?.Invoke(item);
				}
			}
		}
		#endregion
	}
}
