/*
 * Base for commands that act on an attached file of an InfoViewModel; they are enabled exactly
 * while the model reports HasAccess.
 */
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    public abstract class ExtFileBaseCommand : BaseCommand
    {
        readonly InfoViewModel _model;

        protected ExtFileBaseCommand(InfoViewModel model)
        {
            _model = model;
        }

        public override bool CanExecute(object parameter)
        {
            return _model.HasAccess;
        }

        /// <summary>
        /// Subclasses reach the shared view model only through this property.
        /// </summary>
        public InfoViewModel Model { get { return _model; } }
    }
}
