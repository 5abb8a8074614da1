using System;
using System.Windows.Input;
using BookmarkManagerBaseUnit;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;

namespace WpTextControlView
{
    /// <summary>
    /// Runs a bookmark action of the overlay's buttons on the bookmark it was made for, in the storage unit of the model
    /// shown.
    /// </summary>
    public class WpBookmarkCommand : ICommand
    {
        private readonly TBookmarkAction action;
        private readonly string bookmarkId;
        private readonly TWordProcessorModel model;

        public WpBookmarkCommand(TBookmarkAction action, string bookmarkId, TWordProcessorModel model)
        {
            this.action = action;
            this.bookmarkId = bookmarkId;
            this.model = model;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            action.Execute((model.ModelManager as TWordProcessorModelManager).StorageUnit, bookmarkId);
        }
    }
}
