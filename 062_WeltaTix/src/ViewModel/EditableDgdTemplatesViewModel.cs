/*
 * Keeps a bindable list of wrappers around the application's open document templates and exposes
 * three commands for opening, saving and closing them. The list is rebuilt each time the
 * open-templates service reports that a template was added. Selecting a non-null wrapper shows its
 * model in the main form's view manager.
 */
using System;

namespace WeltaTix.ViewModel
{
	class EditableDgdTemplatesViewModel : ViewModelBase
	{
		//MPG-9255  Gör alla dgd-mallar öppnade i programmet editerbara.

		#region Constructor

		public EditableDgdTemplatesViewModel()
		{
			openEditableDgdTemplatesCommand = new Commands.OpenEditableDgdTemplatesCommand(Properties.Resources.Menu_Open_And_Show_Editable_Templates_Hint);
			saveEditableDgdTemplatesCommand = new Commands.SaveEditableDgdTemplatesCommand(Properties.Resources.Menu_Save_Word_Processing_Template_Hint);
			closeEditableDgdTemplatesCommand = new Commands.CloseEditableDgdTemplatesCommand(Properties.Resources.Menu_Close_Wordprocessing_Templates_Hint);

			// This static event is the only path to UpdateList, so Items stays empty until the
			// service reports its first added template.
			OpenDgdTemplatesService.TOpenDgdTemplatesService.OpenDgdTemplatesServiceEventHandler += new OpenDgdTemplatesService.TOpenDgdTemplatesServiceEvent(OpenDgdTemplatesServiceNotifcation);
		}

		#endregion

		#region Fields

		private System.Windows.Input.ICommand openEditableDgdTemplatesCommand;
		private System.Windows.Input.ICommand saveEditableDgdTemplatesCommand;
		private System.Windows.Input.ICommand closeEditableDgdTemplatesCommand;

		public System.Windows.Input.ICommand OpenEditableDgdTemplatesCommand
		{
			get
			{
				return openEditableDgdTemplatesCommand;
			}
		}

		public System.Windows.Input.ICommand SaveEditableDgdTemplatesCommand
		{
			get
			{
				return saveEditableDgdTemplatesCommand;
			}
		}

		public System.Windows.Input.ICommand CloseEditableDgdTemplatesCommand
		{
			get
			{
				return closeEditableDgdTemplatesCommand;
			}
		}

		private System.Collections.ObjectModel.ObservableCollection<Classes.DgdTemplateWrapper> _items = new System.Collections.ObjectModel.ObservableCollection<Classes.DgdTemplateWrapper>();

		private Classes.DgdTemplateWrapper _selected = null;

		public System.Collections.ObjectModel.ObservableCollection<Classes.DgdTemplateWrapper> Items
		{
			get
			{
				return _items;
			}
		}

		public Classes.DgdTemplateWrapper Selected
		{
			get { return _selected; }
			set
			{
				// Assigning the item that is already selected neither raises the notification nor
				// reopens the view, and assigning null only clears the selection.
				if (_selected != value)
				{
					_selected = value;
					NotifyPropertyChanged("Selected");
					if (_selected != null)
					{
						// A new options object is built for each selection and handed to ShowView
						// with ShowNoPageBreak set to spbAll.
						DocumentGeneratorViewOptionsUnit.TDocumentGeneratorViewOptions optn = new DocumentGeneratorViewOptionsUnit.TDocumentGeneratorViewOptions();
						optn.ShowNoPageBreak = DocumentGeneratorTypes.TShowNoPageBreak.spbAll;

						App.auditApp.MainForm.ViewManager.ShowView(_selected.Model, optn);
					}
				}
			}
		}

		#endregion

		#region Private Methods

		void UpdateList()
		{
			// The list is rebuilt from scratch with new wrappers, so with three templates open and
			// one added it ends with four fresh wrappers at indexes 0 to 3. Selected may still
			// hold a wrapper from the old list.
			_items.Clear();
			for (int i = 0; i < App.auditApp.OpenDgdTemplates.DgdTemplateCount; i++)
				_items.Add(new Classes.DgdTemplateWrapper(App.auditApp.OpenDgdTemplates.get_DgdTemplate(i)));
		}

		#endregion

		#region Event handling

		public void OpenDgdTemplatesServiceNotifcation(OpenDgdTemplatesService.TOpenDgdTemplatesEvent openDgdTemplatesEvent, System.Object sender)
		{
			// Only the added-template event changes the list, and the sender argument is not used.
			switch (openDgdTemplatesEvent)
			{
				case OpenDgdTemplatesService.TOpenDgdTemplatesEvent.odteNewTemplateAdded:
					UpdateList();
					break;
				case OpenDgdTemplatesService.TOpenDgdTemplatesEvent.odteTemplateToBeClosed:
					break;
			}
		}

		#endregion

	}
}
