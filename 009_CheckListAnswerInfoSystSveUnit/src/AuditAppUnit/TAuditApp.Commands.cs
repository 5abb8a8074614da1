using System.Collections.Generic;
using System.Threading;

namespace AuditAppUnit
{
    /// <summary>
    /// The application object's queue of named commands (a command to run once what the user does now is finished), the
    /// user's name, and the status of the open document's bureau client.
    /// </summary>
    public abstract partial class TAuditApp
    {
        readonly Queue<CommandQueueUnit.TQueueCommand> FCommandQueue = new Queue<CommandQueueUnit.TQueueCommand>();

        /// <summary>The name of the user running the program.</summary>
        public string UserName
        {
            get { return CyveviaSystemTypes.TMEPGlobal.UserName; }
        }

        /// <summary>
        /// Queues the command: it runs after the caller is done (on the program's UI thread when there is one, else at
        /// once), as a TQueueCommand ("ExecuteItemMdCommand" runs the navigation item at the address Param of the open document,
        /// "AuditStepViewCommand" shows the audit steps of the post Param).
        /// </summary>
        public void EnqueueCommand(string CommandName, string Param)
        {
            lock (FCommandQueue)
                FCommandQueue.Enqueue(new CommandQueueUnit.TQueueCommand(this, CommandName, Param));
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
                CommandQueueUnit.TQueueCommand Command;
                lock (FCommandQueue)
                {
                    if (FCommandQueue.Count == 0)
                        return;
                    Command = FCommandQueue.Dequeue();
                }
                Command.Execute();
            }
        }

        /// <summary>
        /// Shows the audit steps of the post (none given: the post last visited; the post last visited is then that one) of
        /// the open document's current year (year "1", as the audit programme of the current year is found) in the main
        /// form's view.
        /// </summary>
        public void ShowAuditStepView(string Post)
        {
            if (string.IsNullOrEmpty(Post))
                Post = ActiveStorageUnit.LastVisitedPost;
            ActiveStorageUnit.LastVisitedPost = Post;
            Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(new MvAuditStepUnit.TMvAuditStepModel(ActiveStorageUnit.AuditManager, "1", Post), null);
        }

        /// <summary>Shows the bureau's status of the open document's client (its operation).</summary>
        public void ShowStatus()
        {
            if (ActiveStorageUnit != null)
                TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ShowStatus(ActiveStorageUnit.ClientInfo);
        }
    }
}
