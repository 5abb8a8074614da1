/*
 * Checks EditValue's two-copy editing. SetValue keeps the shown object and makes a separate
 * NewValue for edits. UseNewValue copies the edits into the shown object, UseOldValue restores its
 * earlier values, and both return that same shown instance. Item also serves as the source model
 * in the AutoMapper test.
 */
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Interface;
using Xunit;

namespace AlriVik.Frame.Tests
{
    public class Item : IModel<int>
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class EditValueTests
    {
        [Fact]
        public void Edits_StayOffTheShownValue_UntilUsed()
        {
            var shown = new Item { ID = 1, Name = "old" };
            var edit = new EditValue<Item>();
            edit.SetValue(shown);

            edit.NewValue.Name = "new";
            Assert.Equal("old", shown.Name);
            Assert.NotSame(shown, edit.NewValue);

            Assert.Same(shown, edit.UseNewValue());
            Assert.Equal("new", shown.Name);

            Assert.Same(shown, edit.UseOldValue());
            Assert.Equal("old", shown.Name);
        }

        [Fact]
        public void UpdateNewValue_CopiesIntoTheSameNewValue()
        {
            var edit = new EditValue<Item>();
            edit.SetValue(new Item { ID = 1, Name = "a" });
            var newValue = edit.NewValue;

            // The values are copied into the existing NewValue rather than replacing it, so a
            // reference taken before the call sees ID 2 and Name "b".
            edit.UpdateNewValue(new Item { ID = 2, Name = "b" });

            Assert.Same(newValue, edit.NewValue);
            Assert.Equal(2, edit.NewValue.ID);
            Assert.Equal("b", edit.NewValue.Name);
        }
    }
}
