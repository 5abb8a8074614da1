/*
 * A Prism DelegateCommand subclass that carries button metadata (name, tag, visibility, default
 * and cancel flags) for dialog commands, plus a factory that builds such commands. The factory
 * either passes typed handlers straight through, or builds commands whose handlers receive the
 * command itself, so one handler can tell from Tag which button ran.
 */
using Prism.Commands;
using System;
using System.Windows;

namespace AlriVik.Frame.EditForm
{
    public class EditCommand<T> : DelegateCommand<T>, IDialogCommand
    {
        /// <summary>
        /// Re-entry guard: an Execute call that arrives while the handler of this same command is
        /// still running, such as one the handler itself triggers, returns at once.
        /// </summary>
        private bool _isExecuting;
        public bool IsDefault { get; set; } 
        public bool IsCancel { get; set; } 

        public object Tag { get; set; }
        public string Name { get; set; }
        public Visibility Visibility { get; set; }
        /// <summary>
        /// canExecuteHandler is passed to the base; when it is null the command can always
        /// execute.
        /// </summary>
        public EditCommand(string name, Action<T> executeHandler, Func<T, bool> canExecuteHandler = null) : base(executeHandler, canExecuteHandler ?? (_ => true))
        {
            this.Name = name;
        }
        protected async override void Execute(object parameter)
        {
            if (_isExecuting) return;
            try
            {
                _isExecuting = true;
                base.Execute(parameter);
            }
            finally
            {
                _isExecuting = false;
            }
        }

    }
    public class  EditCommandFactor{
        /// <summary>
        /// Typed overload: the handlers receive the command parameter, not the command.
        /// </summary>
        public  static IDialogCommand CreateCommand<T>(string name, Action<T> executeHandler, Func<T, bool> canExecuteHandler = null,object tag=null) => createCommand(name, executeHandler, canExecuteHandler, tag);
        /// <summary>
        /// A command whose handler receives the command itself (its Tag tells which one ran).
        /// </summary>
        public static IDialogCommand CreateCommand(string name, Action<IDialogCommand> executeHandler, Func<IDialogCommand, bool> canExecuteHandler = null, object tag = null)
        {
            EditCommand<object> command = null;
            // command is declared null first so the lambdas can capture the variable. They read it
            // only when invoked, after the assignment, so they see the finished command. Passing a
            // null canExecute lets the EditCommand constructor replace it with always-true.
            command = new EditCommand<object>(name, p => executeHandler(command), canExecuteHandler == null ? (Func<object, bool>)null : p => canExecuteHandler(command)) { Tag = tag };
            return command;
        }
        private static EditCommand<T> createCommand<T>(string name, Action<T> executeHandler, Func<T, bool> canExecuteHandler = null, object tag = null)
        {
           return  new EditCommand<T>(name, executeHandler, canExecuteHandler) { Tag = tag };
        }
    }
}
