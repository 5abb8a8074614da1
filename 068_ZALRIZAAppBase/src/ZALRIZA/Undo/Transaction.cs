/*
 * Groups actions so the ActionManager stacks them as one entry. Create registers the transaction
 * with the manager, actions recorded meanwhile collect in Actions, and Dispose commits it, an
 * order that a using block keeps.
 */
using System;
using System.Collections.Generic;

namespace ZALRIZA.Undo
{
    /// <summary>
    /// 事务：其中记录的操作作为一个整体撤销与重做。Dispose 时提交给管理器。
    /// delayed 为 true 时，记录的操作到提交时才执行；否则记录时即执行
    /// </summary>
    public class Transaction : AbstractAction, IDisposable
    {
        private readonly ActionManager actionManager;

        protected Transaction(ActionManager actionManager, bool delayed)
        {
            this.actionManager = actionManager;
            IsDelayed = delayed;
        }

        /// <summary>
        /// delayed defaults to true here, while ActionManager's helpers pass false.
        /// </summary>
        public static Transaction Create(ActionManager actionManager, bool delayed = true)
        {
            var transaction = new Transaction(actionManager, delayed);
            actionManager.OpenTransaction(transaction);
            return transaction;
        }

        public bool IsDelayed { get; }

        public List<IAction> Actions { get; } = new List<IAction>();

        /// <summary>
        /// 操作已在记录时执行过：只标记为已执行
        /// </summary>
        internal void MarkExecuted() => ExecuteCount++;

        protected override void ExecuteCore()
        {
            foreach (var action in Actions) action.Execute();
        }

        protected override void UnExecuteCore()
        {
            // Undo walks the actions backwards, so later steps are reversed first.
            for (int i = Actions.Count - 1; i >= 0; i--) Actions[i].UnExecute();
        }

        public void Dispose()
        {
            actionManager.CommitTransaction(this);
        }
    }
}
