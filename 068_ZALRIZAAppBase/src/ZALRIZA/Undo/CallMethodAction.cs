/*
 * Wraps a pair of delegates as an undoable action. Either may be null and is then skipped, which
 * suits one-sided marker actions.
 */
using System;

namespace ZALRIZA.Undo
{
    /// <summary>
    /// 由一对委托组成的操作：执行与撤销
    /// </summary>
    public class CallMethodAction : AbstractAction
    {
        private readonly Action execute;
        private readonly Action unexecute;

        public CallMethodAction(Action execute, Action unexecute)
        {
            this.execute = execute;
            this.unexecute = unexecute;
        }

        protected override void ExecuteCore() => execute?.Invoke();

        protected override void UnExecuteCore() => unexecute?.Invoke();
    }
}
