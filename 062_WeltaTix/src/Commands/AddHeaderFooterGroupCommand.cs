using DocGenViewUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Add a header/footer group to the active document view 
    /// </summary>
    class AddHeaderFooterGroupCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public AddHeaderFooterGroupCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{8623A0F0-2CAC-4923-9D11-60F3218D905A}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> AddHeaderFooterGroupCommand");
            Classes.LogFunctionCount.Add("{5B8F4864-558F-4B7D-A0BD-4A0114CFE4C7}");

            // ActiveView() is called again on each check rather than stored in a local.
            if (ActiveView() != null)
            {
                if (ActiveView() is DocGenViewUnit.TDocGenView)
                    ((DocGenViewUnit.TDocGenView)ActiveView()).Commands.AddHeadFootGroup();
            }

            Classes.Log.Msg("{942ED1D0-7122-4995-8961-B3468740DF61}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "AddHeaderFooterGroupCommand =>");

        }

        public override bool CanExecute(object parameter)
        {
            if (ActiveView() != null) {
                // Enabled only for a TDocGenView whose commands report that a header/footer group
                // can be added. With no active view it returns false.
                return (ActiveView() is TDocGenView) &&
                                            ((TDocGenView)ActiveView()).Commands.CanAddHeadFootGroup();
            }
            else
                return false;
        }
    }
}
