using System.Collections.Generic;
using System.Threading;
using LogNetUnit;

namespace AuditAppUnit
{
    /// <summary>
    /// The application object's queue of named commands (a command to run once what the user does now is finished), the
    /// user's name, and the status of the open document's bureau client.
    /// </summary>
    public abstract partial class TAuditApp
    {
        readonly Queue<KeyValuePair<string, string>> FCommandQueue = new Queue<KeyValuePair<string, string>>();

        /// <summary>The name of the user running the program.</summary>
        public string UserName
        {
            get { return CyveviaSystemTypes.TMEPGlobal.UserName; }
        }

        /// <summary>
        /// Queues the command: it runs after the caller is done (on the program's UI thread when there is one, else at
        /// once). "ExecuteItemMdCommand" runs the navigation item at the address Param of the open document.
        /// </summary>
        public void EnqueueCommand(string CommandName, string Param)
        {
            lock (FCommandQueue)
                FCommandQueue.Enqueue(new KeyValuePair<string, string>(CommandName, Param));
            SynchronizationContext Context = SynchronizationContext.Current;
            if (Context != null)
                Context.Post(State => ExecuteQueuedCommands(), null);
            else
                ExecuteQueuedCommands();
        }

        void ExecuteQueuedCommands()
        {
            while (true)
            {
                KeyValuePair<string, string> Command;
                lock (FCommandQueue)
                {
                    if (FCommandQueue.Count == 0)
                        return;
                    Command = FCommandQueue.Dequeue();
                }
                if (Command.Key == "ExecuteItemMdCommand" && ActiveStorageUnit != null)
                {
                    MvNavigationTreeUnit.TItemMd Item = ActiveStorageUnit.ModelManager.GetModelWithAddress(Command.Value) as MvNavigationTreeUnit.TItemMd;
                    if (Item != null)
                        Item.Execute();
                }
                else
                    TLog.Msg(TLog.fb.bop, "{2A7D9C41-5E3B-4F80-B6A2-9D1C0E7F4B52}", TLogLevel.llNormal, TLogType.ltInfo, "EnqueueCommand: " + Command.Key + " (" + Command.Value + ") not run");
            }
        }

        /// <summary>Shows the bureau's status of the open document's client (its operation).</summary>
        public void ShowStatus()
        {
            if (ActiveStorageUnit != null)
                TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ShowStatus(ActiveStorageUnit.ClientInfo);
        }
    }
}
