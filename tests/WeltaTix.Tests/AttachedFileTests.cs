/*
 * Checks the AttachedFile wrapper around a TAttachedFile. Setting Description writes through to
 * the wrapped file and raises a single PropertyChanged named Description. A list of wrappers sorts
 * by description. NotifyChanged refuses a null or empty property name by throwing
 * ArgumentNullException.
 */
using System.Collections.Generic;
using AttachedFileExtenderUnit;
using WeltaTix.Classes;
using Xunit;

namespace WeltaTix.Tests
{
    public class AttachedFileTests
    {
        [Fact]
        public void AnAttachedFilesDescriptionIsEditedOnTheFileItselfAndTheListSortsByIt()
        {
            TAttachedFile File = new TAttachedFile(@"C:\Arkiv\avtal.pdf", "Avtal", false, false);
            AttachedFile Item = new AttachedFile(File);
            List<string> Changed = new List<string>();
            // Every raised name is collected, so the later assertion proves there was exactly one
            // notification and no other property name.
            Item.PropertyChanged += (s, e) => Changed.Add(e.PropertyName);
            Item.Description = "Hyresavtal";
            Assert.Equal("Hyresavtal", File.Description);
            Assert.Equal(new[] { "Description" }, Changed);

            List<AttachedFile> Items = new List<AttachedFile> { Item, new AttachedFile(new TAttachedFile("b.pdf", "Bokslut", false, false)) };
            // Sort uses AttachedFile's own ordering by description. "Bokslut" comes before
            // "Hyresavtal", so the item added second ends up first.
            Items.Sort();
            Assert.Equal("Bokslut", Items[0].Description);
        }

        [Fact]
        public void AChangeWithoutAPropertyNameIsRefused()
        {
            AttachedFile Item = new AttachedFile(new TAttachedFile("a.pdf", "Avtal", false, false));
            // An empty name throws ArgumentNullException, the same as null, and not
            // ArgumentException.
            Assert.Throws<System.ArgumentNullException>(() => Item.NotifyChanged(""));
            Assert.Throws<System.ArgumentNullException>(() => Item.NotifyChanged(null));
        }
    }
}
