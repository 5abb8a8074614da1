/*
 * Wraps an edit of an EditValue<T> as an undoable step: ExecuteCore passes the stored row to the
 * base class's Adder delegate, and UnExecuteCore passes that same row to its Remover delegate.
 */
using System;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Interface;
using ZALRIZA.Undo.Actions;

namespace ZALRIZA.AppBase.FrameCore
{
    public class AUpdateAction<T> : AddItemAction<EditValue<T>>
        where T : IModel, new()
    {
        public AUpdateAction(
            Action<EditValue<T>> redo,
            Action<EditValue<T>> undo,
            EditValue<T> row) : base(redo, undo, row)
        {
        }

        protected override void ExecuteCore()
        {
            this.Adder(this.Item);
        }

        protected override void UnExecuteCore()
        {
            this.Remover(this.Item);
        }
    }
}
