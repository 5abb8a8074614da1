/*
 * Extension shortcuts that run an undo action through an action manager's Execute, using the
 * project's shared manager when none is given.
 */
namespace ZALRIZA.AppBase.FrameCore
{
    public static class AcEx
    {
        public static void RecordAction(this ZALRIZA.Undo.AbstractAction aa) => RecordAction(aa, ProjectBase.Instance.Am);

        public static void RecordAction(this ZALRIZA.Undo.AbstractAction aa, ZALRIZA.Undo.ActionManager am) =>
            ZALRIZA.Undo.Extensions.Execute(am, aa);

        public static void RecordAction(this ZALRIZA.Undo.ActionManager am, ZALRIZA.Undo.AbstractAction aa) =>
            ZALRIZA.Undo.Extensions.Execute(am, aa);
    }
}
