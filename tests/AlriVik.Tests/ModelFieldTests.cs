/*
 * Checks that the model-field reflection helpers turn a type's public properties into field
 * descriptions keyed by binding path. Each description gets an editor kind taken from the property
 * type or from an attribute. The nested classes are the inputs: Item covers each editor mapping,
 * TreeNode refers to itself, and Address with Inner gives two levels of nesting. Each test
 * projects the descriptions into a dictionary or a path list and asserts on that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AlriVik.Common.Attribute;
using Xunit;

namespace AlriVik.Tests
{
    public class ModelFieldTests
    {
        /// <summary>
        /// Enum given to the MetaField attribute on Item.Unit, which the test expects to become a
        /// combo box.
        /// </summary>
        public enum Unit { Ton, Metre }

        public class Inner
        {
            public string Deep { get; set; }
        }

        public class Address
        {
            public string City { get; set; }
            public Inner Inner { get; set; }
        }

        /// <summary>
        /// One property for each mapping under test: the int and the nullable decimal both expect a
        /// spin editor, string text, bool check, DateTime date and byte array image.
        /// </summary>
        public class Item
        {
            public int Count { get; set; }
            public decimal? Price { get; set; }
            public string Name { get; set; }
            public bool Done { get; set; }
            public DateTime When { get; set; }
            public byte[] Photo { get; set; }
            /// <summary>
            /// Getter-only property, so the test expects it to be marked read-only while the
            /// settable Name is not.
            /// </summary>
            public string Code => Name;
            [MetaField(typeof(Unit))]
            public Unit Unit { get; set; }
            /// <summary>
            /// The string passed to ButtonEdit is expected to come back as the field's Command as
            /// well as giving the button editor.
            /// </summary>
            [ButtonEdit("PickCommand")]
            public string Supplier { get; set; }
            [Field(FieldControlType = FieldControlType.MemoEdit)]
            public string Memo { get; set; }
            /// <summary>
            /// A class-typed property, used only by the nesting test.
            /// </summary>
            public Address Address { get; set; }
        }

        [Fact]
        public void FieldsGetTheirEditorFromAttributesAndType()
        {
            // ToDictionary throws on a repeated key, so this also requires every binding path of
            // Item to be distinct.
            var fields = typeof(Item).GetFieldInfo().ToDictionary(f => f.BindingPath);

            Assert.Equal(FieldControlType.SpinEdit, fields["Count"].FieldControlType);
            Assert.Equal(FieldControlType.SpinEdit, fields["Price"].FieldControlType);
            Assert.Equal(FieldControlType.TextEdit, fields["Name"].FieldControlType);
            Assert.Equal(FieldControlType.CheckEdit, fields["Done"].FieldControlType);
            Assert.Equal(FieldControlType.DateEdit, fields["When"].FieldControlType);
            Assert.Equal(FieldControlType.ImageEdit, fields["Photo"].FieldControlType);
            Assert.True(fields["Code"].IsReadOnly);
            Assert.False(fields["Name"].IsReadOnly);
            Assert.Equal(FieldControlType.ComboBoxEdit, fields["Unit"].FieldControlType);
            Assert.Equal(FieldControlType.ButtonEdit, fields["Supplier"].FieldControlType);
            Assert.Equal("PickCommand", fields["Supplier"].Command);
            Assert.Equal(FieldControlType.MemoEdit, fields["Memo"].FieldControlType);
        }

        /// <summary>
        /// Parent and Children point back to TreeNode, so a walk that followed class-typed
        /// properties without a stop would not end.
        /// </summary>
        public class TreeNode
        {
            public string Name { get; set; }
            public TreeNode Parent { get; set; }
            public List<TreeNode> Children { get; set; }
        }

        [Fact]
        public void FullWalk_OfATypeLinkingToItself_ListsEachLinkOnceAndEnds()
        {
            // Assert.Equal compares the sequence in order, so the walk must list only the three
            // top-level paths in declaration order and must not go into Parent or the list's
            // element type.
            var paths = ModelField.GetFieldInfo_bak(typeof(TreeNode), null).Select(f => f.BindingPath).ToList();

            Assert.Equal(new[] { "Name", "Parent", "Children" }, paths);
        }

        [Fact]
        public void NestedClassesAreExpandedOneLevelAndIgnoredNamesSkipped()
        {
            // "Name" is passed as the ignored name. The test expects Address to be replaced by its
            // own properties, Address.City, and not taken a second level down to
            // Address.Inner.Deep.
            var paths = typeof(Item).GetFieldInfo(null, "Name").Select(f => f.BindingPath).ToList();

            Assert.Contains("Address.City", paths);
            Assert.DoesNotContain("Address", paths);
            Assert.DoesNotContain("Address.Inner.Deep", paths);
            Assert.DoesNotContain("Name", paths);
        }
    }
}
