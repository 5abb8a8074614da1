/*
 * Base for undoable actions that alternate between done and undone. ExecuteCount is 0 when undone
 * and 1 when done, so Execute runs only from 0 and UnExecute only from 1.
 */
namespace ZALRIZA.Undo
{
    /// <summary>
    /// 可撤销操作的基类：执行与撤销交替进行
    /// </summary>
    public abstract class AbstractAction : IAction
    {
        protected int ExecuteCount { get; set; }

        public virtual void Execute()
        {
            if (!CanExecute()) return;
            ExecuteCore();
            ExecuteCount++;
        }

        public virtual void UnExecute()
        {
            if (!CanUnExecute()) return;
            UnExecuteCore();
            ExecuteCount--;
        }

        public virtual bool CanExecute() => ExecuteCount == 0;

        public virtual bool CanUnExecute() => !CanExecute();

        protected abstract void ExecuteCore();

        protected abstract void UnExecuteCore();
    }
}
