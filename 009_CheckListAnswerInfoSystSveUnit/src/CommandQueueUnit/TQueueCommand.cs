using LogNetUnit;

namespace CommandQueueUnit
{
    /// <summary>
    /// A command of the application object's queue (TAuditApp.EnqueueCommand): its name and parameter. Executed, it runs
    /// on the open document: "ExecuteItemMdCommand" runs the navigation item at the address Param (a form item set to be
    /// the active page is activated in the navigation panel), "AuditStepViewCommand" shows the audit steps
    /// of the post Param (as the audit step view command does); a command of another
    /// name is logged as not run (no part holds it).
    /// </summary>
    [Borland.Delphi.TUnitName("CommandQueueUnit")]
    public class TQueueCommand
    {
        readonly AuditAppUnit.TAuditApp FAuditApp;

        public TQueueCommand(AuditAppUnit.TAuditApp AAuditApp, string ACommandName, string AParam)
        {
            FAuditApp = AAuditApp;
            CommandName = ACommandName ?? "";
            Param = AParam ?? "";
        }

        public string CommandName { get; private set; }

        public string Param { get; private set; }

        public void Execute()
        {
            if (CommandName == "ExecuteItemMdCommand" && FAuditApp != null && FAuditApp.ActiveStorageUnit != null)
            {
                MvNavigationTreeUnit.TItemMd Item = FAuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(Param) as MvNavigationTreeUnit.TItemMd;
                MvNavigationTreeUnit.TMvFormItemMd FormItem = Item as MvNavigationTreeUnit.TMvFormItemMd;
                if (FormItem != null && FormItem.SetActivePage && NavigationViewInterface.TNavigationViewServices.NavigationView != null)
                    NavigationViewInterface.TNavigationViewServices.NavigationView.Activate(FormItem);
                else if (Item != null)
                    Item.Execute();
            }
            else if (CommandName == "AuditStepViewCommand" && FAuditApp != null && FAuditApp.ActiveStorageUnit != null)
                FAuditApp.ShowAuditStepView(Param);
            else
                TLog.Msg(TLog.fb.bop, "{2A7D9C41-5E3B-4F80-B6A2-9D1C0E7F4B52}", TLogLevel.llNormal, TLogType.ltInfo, "EnqueueCommand: " + CommandName + " (" + Param + ") not run");
        }
    }
}
