/*
 * Lets an action run through an ActionManager as Execute, recording it as RecordAction does.
 */
namespace ZALRIZA.Undo
{
    public static class Extensions
    {
        /// <summary>
        /// 由管理器执行并记录操作
        /// </summary>
        public static void Execute(this ActionManager actionManager, IAction action)
        {
            actionManager.RecordAction(action);
        }
    }
}
