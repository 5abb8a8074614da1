/*
 * Checks that edits recorded inside ActionManager.CallMethodActionPackage form a single undo step.
 * It also checks that the package's callbacks run after each direction: the last argument after
 * doing and redoing, the first after undoing. Two AddItemAction records change a shared list, and
 * a log captures that list at each callback.
 */
using System.Collections.Generic;
using Xunit;
using ZALRIZA.Undo;
using ZALRIZA.Undo.Actions;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// The material price adjustment (055 MaterialAdjustPricePageViewModel) records its row edits through
    /// ActionManager.CallMethodActionPackage(afterUndo, body, afterDo): one undo step, recalculated after do, undo and redo.
    /// </summary>
    public class ActionPackageTests
    {
        [Fact]
        public void EditsOfAPackageAreOneUndoStepAndRecalculateAfterEachWay()
        {
            var am = new ActionManager();
            var prices = new List<string>();
            var log = new List<string>();
            am.CallMethodActionPackage(
                () => log.Add("calc after undo:" + string.Join(",", prices)),
                () =>
                {
                    am.RecordAction(new AddItemAction<string>(prices.Add, p => prices.Remove(p), "a"));
                    am.RecordAction(new AddItemAction<string>(prices.Add, p => prices.Remove(p), "b"));
                },
                () => log.Add("calc:" + string.Join(",", prices)));

            Assert.Equal(new[] { "a", "b" }, prices);
            // Exactly one log entry after doing, so the after-undo callback did not run on the
            // first pass.
            Assert.Equal(new[] { "calc:a,b" }, log);

            am.Undo();
            Assert.Empty(prices);
            Assert.False(am.CanUndo);
            // The after-undo callback sees an already empty list, so it runs after both removals,
            // not between them.
            Assert.Equal("calc after undo:", log[log.Count - 1]);

            am.Redo();
            Assert.Equal(new[] { "a", "b" }, prices);
            Assert.Equal("calc:a,b", log[log.Count - 1]);
        }
    }
}
