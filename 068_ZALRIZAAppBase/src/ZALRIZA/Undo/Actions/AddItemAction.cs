/*
 * An undoable add made of two delegates: executing passes Item to Adder and undoing passes it to
 * Remover.
 */
using System;

namespace ZALRIZA.Undo.Actions
{
    /// <summary>
    /// 添加项：执行时 Adder，撤销时 Remover
    /// </summary>
    public class AddItemAction<T> : AbstractAction
    {
        public AddItemAction(Action<T> adder, Action<T> remover, T item)
        {
            Adder = adder;
            Remover = remover;
            Item = item;
        }

        public Action<T> Adder { get; set; }

        public Action<T> Remover { get; set; }

        public T Item { get; set; }

        protected override void ExecuteCore() => Adder(Item);

        protected override void UnExecuteCore() => Remover(Item);
    }
}
