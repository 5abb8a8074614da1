/*
 * Decides whether work papers may be taken from a template model manager, and which ones. With no
 * models it returns true at once. With models of the same template type it shows a checkbox dialog
 * and copies the chosen files into the selection list. Otherwise it may ask the user.
 * SelectableWpModel is the row type the dialog's view model fills, one row per metadata file.
 */
using System.Windows;
using System.Windows.Controls;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using CYVEVIAMessagesUnit;
using WeltaTix.Dialogs.SelectWpModelsDlg;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.SelectWpModelsDlg
{
	public class SelectableWpModel : ViewModelBase
	{
		public SelectableWpModel(bool isSelected, bool isSelectable, string text)
		{
			IsSelected = isSelected;
			IsSelectable = isSelectable;
			Text = text;
		}

		/// <summary>
		/// Raises the change notice only when the value actually differs, so setting the same value
		/// twice notifies nothing.
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return isSelected;
			}
			set
			{
				if (isSelected != value)
				{
					isSelected = value;
					NotifyPropertyChanged("IsSelected");
				}
			}
		}

		private bool isSelected;
		public bool IsSelectable { get; private set; }
		public string Text { get; private set; }
	}

	public class SelectWpModelsDlg
	{
		public static bool Execute(TDocumentGeneratorModelManager templateDgdModelManager, bool sameTemplateType, bool template, WpMetadataUnit.TWpMetadata metadata, WpSelectionListUnit.TWpSelectionList wpSelectionList)
		{
			// Set first so that every path except a confirmed partial selection leaves the list
			// meaning all files, including cancel, select-all and the paths with no dialog.
			wpSelectionList.AllFiles = true;

			//This will create a Blank template option
			if (templateDgdModelManager.ModelsCount == 0)
				return true; //This will create a Blank template option
			else if (sameTemplateType)
			{
				//Should only be wp:s to Isa document or wp:s to RS document
				//this needs to be controlled outside this method
				TDocumentGeneratorModel templateDgdModel = templateDgdModelManager.get_Models(0);
				AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute templateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(templateDgdModel);
				templateAttribute.TemplateArchiveVersion.TruncRelease();

				var viewModel = new SelectWpModelsViewModel(templateDgdModelManager, sameTemplateType, template, metadata, wpSelectionList);
				var dlg = new SelectWpModelsWindow()
				{
					DataContext = viewModel,
					Owner = Application.Current.MainWindow,
					WindowStartupLocation = WindowStartupLocation.CenterOwner
				};
				bool result = dlg.ShowDialog() == true;

				if (result && !viewModel.AllSelected)
				{
					wpSelectionList.AllFiles = false;
					// Index i of WpModels matches index i of metadata.FileList, because the view
					// model builds one row per file in that order; for example, with rows 0 and 2
					// checked, files 0 and 2 are copied.
					for (int i = 0; i < viewModel.WpModels.Count; i++)
						if (viewModel.WpModels[i].IsSelected)
							wpSelectionList.Add(metadata.FileList.get_Items(i).Duplicate());
				}

				return result;
			}
			else if (template)
				return TMEPMessages.AskMsg(869, "Du kan inte blanda mallar av olika slag (ISA/RS). Hela mallen kommer att skapas om. Vill du fortsätta?") == TAskMsgResult.amrYes;
			else return true;
		}
	}
}
