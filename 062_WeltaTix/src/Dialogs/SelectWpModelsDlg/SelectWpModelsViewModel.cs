/*
 * Backs the work-paper selection dialog. On construction it builds one unchecked row per metadata
 * file, and marks a row selectable only when the template manager holds a template for that file's
 * guid. The toggle command flips rows. The two closing commands record in AllSelected whether
 * everything was chosen, then set the window's DialogResult. SelectWpModelsDlg.Execute reads
 * AllSelected and the rows afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using DocumentGeneratorModelManagerUnit;
using WeltaTix.Commands;

namespace WeltaTix.Dialogs.SelectWpModelsDlg
{
	public class SelectWpModelsViewModel
	{
		private readonly ICommand _OkCommand;
		private readonly ICommand _SelectAllCommand;
		private readonly ICommand _ShowHelpCommand;
		private readonly ICommand _ToggleSelectionCommand;
		private TDocumentGeneratorModelManager _templateDgdModelManager;
		private bool _sameTemplateType;
		private bool _isTemplate;
		private WpMetadataUnit.TWpMetadata _metadata;
		private WpSelectionListUnit.TWpSelectionList _wpSelectionList;

		public SelectWpModelsViewModel(TDocumentGeneratorModelManager templateDgdModelManager, bool sameTemplateType, bool isTemplate, WpMetadataUnit.TWpMetadata metadata, WpSelectionListUnit.TWpSelectionList wpSelectionList)
		{
			_OkCommand = new DelegateCommand<Window>(OkExecute);
			_SelectAllCommand = new DelegateCommand<Window>(SelectAllExecute);
			_ShowHelpCommand = new DelegateCommand(ShowHelpExecute);
			_ToggleSelectionCommand = new DelegateCommand<SelectableWpModel>(ToggleSelectionExecute);

			_templateDgdModelManager = templateDgdModelManager;
			_sameTemplateType = sameTemplateType;
			_isTemplate = isTemplate;
			_metadata = metadata;
			_wpSelectionList = wpSelectionList;
			HelpExists = true;

			UpdateItems();
		}

		/// <summary>
		/// Rows without a matching template ignore the toggle, so this command never checks them.
		/// </summary>
		private void ToggleSelectionExecute(SelectableWpModel item)
		{
			if (item.IsSelectable)
				item.IsSelected = !item.IsSelected;
		}

		public ObservableCollection<SelectableWpModel> WpModels { get; private set; }
		public int SelectedIndex { get; private set; }
		public bool AllSelected { get; set; }
		public bool HelpExists { get; private set; }

		public ICommand OkCommand
		{
			get
			{
				return _OkCommand;
			}
		}

		/// <summary>
		/// Computes AllSelected from the rows; when every row is checked, the caller treats the
		/// result as all files and copies none individually.
		/// </summary>
		private void OkExecute(Window dlg)
		{
			AllSelected = IsAllSelected();
			dlg.DialogResult = true;
		}

		public ICommand SelectAllCommand
		{
			get
			{
				return _SelectAllCommand;
			}
		}

		/// <summary>
		/// Closes with AllSelected true whatever the rows show, so the caller keeps its all-files
		/// setting.
		/// </summary>
		private void SelectAllExecute(Window dlg)
		{
			AllSelected = true;
			dlg.DialogResult = true;
		}

		public ICommand ShowHelpCommand
		{
			get
			{
				return _ShowHelpCommand;
			}
		}

		private void ShowHelpExecute()
		{
			HelpSystemUnit.THelpSystem.ShowHelp(_isTemplate ? "GL01" : "GL02");
		}

		public ICommand ToggleSelectionCommand
		{
			get
			{
				return _ToggleSelectionCommand;
			}
		}

		/// <summary>
		/// An empty list counts as all selected; any unchecked row, selectable or not, makes the
		/// result false.
		/// </summary>
		private bool IsAllSelected()
		{
			foreach (var wpModel in WpModels)
			{
				if (!wpModel.IsSelected)
					return false;
			}
			return true;
		}

		private void UpdateItems()
		{
			WpModels = new ObservableCollection<SelectableWpModel>();
			for (int i = 0; i < _metadata.FileList.Count; i++)
			{
				bool isSelectable = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(_templateDgdModelManager, _metadata.FileList.get_Items(i).Guid) != null;
				WpModels.Add(new SelectableWpModel(false, isSelectable, _metadata.FileList.get_Items(i).Caption));
			}

			// Points at the first row, or -1 when the file list is empty.
			SelectedIndex = WpModels.Count > 0 ? 0 : -1;
		}
	}
}
