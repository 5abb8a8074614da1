/*
 * Sets the grid selection and FocusedRow together on the dispatcher, by row or by index. A null
 * row, or a row missing from DataSource (IndexOf gives -1), clears both to default(T).
 */
namespace AlriVik.Frame.ViewModel.GridViewModel
{
	using System;
	using AlriVik.Infrastucture.Interface;
	using AlriVik.Frame.Controls;
	using AlriVik.Infrastucture.Utility;

	public static class GridViewModelExtensions
	{
		public static void SetSelectedFocusedRow<T>(this GridViewModel<T> gv, T row) where T : IModel, new()
		{
			gv.SetSelectedFocusedRow(row == null ? -1 : gv.DataSource.IndexOf(row));
		}

		public static void SetSelectedFocusedRow<T>(this GridViewModel<T> gv, int index) where T : IModel, new()
		{
			DispatcherUtil.Invoke(() =>
			{
				// Indexes other than -1 must be in range, or the collection indexer throws.
				var row = index == -1 ? default(T) : gv.DataSource[index];

				gv.GridControl.SelectedItem = gv.FocusedRow = row;
			});


		}
	}
}
