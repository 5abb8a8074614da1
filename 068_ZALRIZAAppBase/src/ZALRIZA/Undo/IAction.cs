/*
 * The contract the undo manager drives: do, undo, and whether each is allowed now.
 */
namespace ZALRIZA.Undo
{
    /// <summary>
    /// 可撤销的操作
    /// </summary>
    public interface IAction
    {
        void Execute();
        void UnExecute();
        bool CanExecute();
        bool CanUnExecute();
    }
}
