/*
 * Keeps undo and redo stacks of IAction objects and runs each action under a flag that marks the
 * manager busy. RecordAction executes a new action and pushes it on the undo stack, which clears
 * redo. While a Transaction is open, actions go into the transaction instead, and it is pushed as
 * one entry at commit. Undo and Redo move entries between the stacks, and CollectionChanged fires
 * after each change.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZALRIZA.Undo
{
    /// <summary>
    /// 撤销/重做管理：记录的操作先执行再入撤销栈，新记录清空重做栈
    /// </summary>
    public class ActionManager
    {
        private readonly Stack<IAction> undoStack = new Stack<IAction>();
        private readonly Stack<IAction> redoStack = new Stack<IAction>();
        private Transaction transaction;

        /// <summary>
        /// 正在执行、撤销或重做某个操作
        /// </summary>
        public bool ActionIsExecuting { get; private set; }

        public bool CanUndo => undoStack.Count > 0 && !ActionIsExecuting;

        public bool CanRedo => redoStack.Count > 0 && !ActionIsExecuting;

        public event EventHandler CollectionChanged;

        /// <summary>
        /// 执行操作并记录；在事务中加入事务（非延迟事务即执行）；执行中再记录的操作只执行
        /// </summary>
        public void RecordAction(IAction action)
        {
            if (action == null) return;
            // An action recorded from inside another action's execute or undo is run but not
            // stacked, so replaying the outer action adds no entries.
            if (ActionIsExecuting)
            {
                action.Execute();
                return;
            }
            if (transaction != null)
            {
                // A non-delayed transaction runs each action now; a delayed one runs them all at
                // commit.
                if (!transaction.IsDelayed) Run(action.Execute);
                transaction.Actions.Add(action);
                return;
            }
            Run(action.Execute);
            Push(action);
        }

        internal void OpenTransaction(Transaction opened)
        {
            // Only the outermost transaction is kept, and a nested one's commit does nothing, so
            // nested actions land in the outer transaction.
            if (transaction == null) transaction = opened;
        }

        /// <summary>
        /// 提交最外层事务：延迟事务此时执行其操作，非延迟事务的操作已执行过
        /// </summary>
        internal void CommitTransaction(Transaction committed)
        {
            if (transaction != committed) return;
            transaction = null;
            // An empty transaction leaves the stacks untouched and raises no event.
            if (committed.Actions.Count == 0) return;
            if (committed.IsDelayed) Run(committed.Execute);
            else committed.MarkExecuted();
            Push(committed);
        }

        private void Push(IAction action)
        {
            undoStack.Push(action);
            redoStack.Clear();
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Undo()
        {
            if (!CanUndo) return;
            var action = undoStack.Pop();
            // The undone entry moves to the redo stack, so Redo can execute it again.
            Run(action.UnExecute);
            redoStack.Push(action);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            var action = redoStack.Pop();
            Run(action.Execute);
            undoStack.Push(action);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            undoStack.Clear();
            redoStack.Clear();
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 记录由执行与撤销两个委托组成的操作
        /// </summary>
        public void CallMethodActionPackage(Action execute, Action unexecute)
        {
            RecordAction(new CallMethodAction(execute, unexecute));
        }

        /// <summary>
        /// 把 body 中记录的操作作为一个整体：做完后执行 afterDo（重做时也执行），撤销后执行 afterUndo
        /// </summary>
        public void CallMethodActionPackage(Action afterUndo, Action body, Action afterDo)
        {
            using (Transaction.Create(this, false))
            {
                // The first action runs afterUndo when undone and the last runs afterDo when done
                // or redone. Because transactions undo in reverse, afterUndo runs after everything
                // in body is undone.
                RecordAction(new CallMethodAction(() => { }, afterUndo));
                body();
                RecordAction(new CallMethodAction(afterDo, () => { }));
            }
        }

        /// <summary>
        /// 记录属性赋值：执行时设为新值，撤销时还原旧值
        /// </summary>
        public void SetProperty(object owner, string propertyName, object value, object oldValue)
        {
            PropertyInfo property = owner.GetType().GetProperty(propertyName);
            RecordAction(new CallMethodAction(() => property.SetValue(owner, value), () => property.SetValue(owner, oldValue)));
        }

        /// <summary>
        /// 委托中记录的全部操作合为一个事务，撤销时一起撤销
        /// </summary>
        public void UseTransaction(Action body)
        {
            using (Transaction.Create(this, false))
            {
                body();
            }
        }

        private void Run(Action run)
        {
            // The previous flag is restored rather than cleared, so nested runs keep the manager
            // busy until the outermost run ends, even if an action throws.
            bool executing = ActionIsExecuting;
            ActionIsExecuting = true;
            try
            {
                run();
            }
            finally
            {
                ActionIsExecuting = executing;
            }
        }
    }
}
