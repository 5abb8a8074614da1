/*
 * View model for the commands panel. The constructor logs, then creates three command objects
 * once, two of them with button captions from resource strings. The read-only properties hand
 * those same instances to the view's bindings for the view model's whole lifetime.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WeltaTix.Commands;
using WeltaTix.Properties;
using LogNetUnit;
using WeltaTix.Classes;

namespace WeltaTix.ViewModel
{
    /// <summary>
    /// View model class for the commands view
    /// </summary>
    class CommandsViewModel : ViewModelBase
    {
        //Audit
        private ICommand createDocumentCommand;

        //Audit
        private ICommand createOwnReportCommand;

        //Audit
        private ICommand setOrShowClientStatusButtonCommand;

        //Audit
        /// <summary>
        /// Creates a new CommandsViewModel object
        /// </summary>
        public CommandsViewModel()
        {
            Classes.Log.Msg("{A99E46E8-8518-489E-9A54-87211FD45CE1}", LogNetUnit.TLogLevel.ll_001, LogNetUnit.TLogType.lt_DelphiMethod, "new CommandsViewModel");

            //initalize the command(s)
            this.createDocumentCommand = new CreateDocumentCommand();
            // These captions are read from Properties.Resources at construction, so the button
            // text comes from the resource strings rather than from code.
            this.createOwnReportCommand = new CreateOwnReportCommand(Properties.Resources.CommandsView_CreateOwnReport_Button);
            this.setOrShowClientStatusButtonCommand = new SetOrShowClientStatusButtonCommand(Properties.Resources.CommandsView_SetOrShowClientStatus_Button);
        }

        //Audit
        public ICommand CreateDocumentCommand
        {
            // There are no setters, so the commands cannot be replaced after construction; this
            // CreateDocumentCommand is also a separate instance from the one AuditContentViewModel
            // creates for the menu.
            get { return this.createDocumentCommand; }
        }

        //Audit
        public ICommand CreateOwnReportCommand
        {
            get { return this.createOwnReportCommand; }
        }

        //Audit
        public ICommand SetOrShowClientStatusButtonCommand
        {
            get { return this.setOrShowClientStatusButtonCommand; }
        }

    }
}
