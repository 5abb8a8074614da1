/*
 * Covers ActionManager using AddItemAction over a plain list or int. A recorded action runs at
 * once and can be undone and redone, and a transaction groups several actions into one undo step.
 * A delayed Transaction.Create defers running until disposal. A package's undo leaves no new
 * history entry, and a new action clears the redo side. Each test builds its own manager, so no
 * history is shared.
 */
using System.Collections.Generic;
using Xunit;
using ZALRIZA.Undo;
using ZALRIZA.Undo.Actions;

namespace ZALRIZA.AppBase.Tests
{
    public class UndoTests
    {
        [Fact]
        public void RecordedActionRunsAndUndoRedoReplayIt()
        {
            var am = new ActionManager();
            var rows = new List<string>();
            am.RecordAction(new AddItemAction<string>(rows.Add, r => rows.Remove(r), "a"));
            Assert.Equal(new[] { "a" }, rows);
            am.Undo();
            Assert.Empty(rows);
            Assert.True(am.CanRedo);
            am.Redo();
            Assert.Equal(new[] { "a" }, rows);
        }

        [Fact]
        public void ATransactionIsUndoneAsOneStep()
        {
            var am = new ActionManager();
            var rows = new List<string>();
            am.UseTransaction(() =>
            {
                am.RecordAction(new AddItemAction<string>(rows.Add, r => rows.Remove(r), "a"));
                am.RecordAction(new AddItemAction<string>(rows.Add, r => rows.Remove(r), "b"));
                // a non-delayed transaction runs each action as it is recorded
                Assert.Equal(new[] { "a", "b" }, rows);
            });
            am.Undo();
            Assert.Empty(rows);
            // CanUndo is false after one undo, so both adds formed a single history entry.
            Assert.False(am.CanUndo);
        }

        [Fact]
        public void ADelayedTransactionRunsItsActionsWhenDisposed()
        {
            var am = new ActionManager();
            var rows = new List<string>();
            using (Transaction.Create(am))
            {
                am.RecordAction(new AddItemAction<string>(rows.Add, r => rows.Remove(r), "a"));
                // Inside the using block the recorded action is held, not run; Dispose runs it.
                Assert.Empty(rows);
            }
            Assert.Equal(new[] { "a" }, rows);
        }

        [Fact]
        public void ActionsRecordedDuringUndoAreNotRecordedAgain()
        {
            var am = new ActionManager();
            int value = 0;
            am.CallMethodActionPackage(() => value = 1, () =>
            {
                value = 0;
                am.RecordAction(new AddItemAction<int>(v => value += v, v => value -= v, 5));
            });
            am.Undo();
            Assert.Equal(5, value);
            // After undo nothing remains to undo and the package waits on the redo side, so
            // whatever ran during the undo left no new history entry.
            Assert.False(am.CanUndo);
            Assert.True(am.CanRedo);
        }

        [Fact]
        public void NewActionClearsRedo()
        {
            var am = new ActionManager();
            var p = new Holder();
            // The new value comes before the old one: doing sets "new", undoing restores "old".
            am.SetProperty(p, nameof(Holder.Name), "new", "old");
            Assert.Equal("new", p.Name);
            am.Undo();
            Assert.Equal("old", p.Name);
            am.SetProperty(p, nameof(Holder.Name), "other", "old");
            // Recording after an undo discards the undone step, so it can no longer be redone.
            Assert.False(am.CanRedo);
        }

        public class Holder { public string Name { get; set; } }
    }
}
