/*
 * Checks how child forms are tied to a parent form through connection fields. The constructor
 * loads one parent form with two connection fields and two child forms, creates parent instance 0,
 * and fills each field's PossibleForms list. Dispose unloads the package. Each test calls the
 * connection routines and reads the fields' value, bilnr or lock state back through addresses
 * built by the two helpers. xUnit builds a new class instance per test, so every test starts from
 * this same freshly loaded package.
 */
using System;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfFormConnectionsUnit;
using DelfFormsUnit;
using DelfTypesUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace AuditApp.Tests
{
    /// <summary>Form connections: a child form's enclosure number kept in the parent form's connection fields.</summary>
    public class DelfFormConnectionsTests : IDisposable
    {
        const string Pkg = "ConnPkg";
        const int Root = 1;

        public DelfFormConnectionsTests()
        {
            // Parent form B1: Enclosure; page sid1 with connection field f5 (PossibleForms, value, bilnr) accepting form 2,
            // and a group holding connection field f6 that accepts forms 2 and 3. Child forms B2 and B3: Enclosure.
            DomKnow Engine = new DomKnow(Pkg);
            Form Parent = new Form("B1", 3);
            Parent.add(new Attr("Enclosure", DelfType.typeInt));
            int Page = Parent.add(new Group("sid1", Group.TagPage));
            int F5 = Parent.add(new Group("f5", Group.TagField), Page);
            Parent.add(new Attr("PossibleForms", DelfType.typeString), F5);
            Parent.add(new Attr("value", DelfType.typeString), F5);
            Parent.add(new Attr("bilnr", DelfType.typeString), F5);
            int G = Parent.add(new Group("g1", Group.TagGroup), Page);
            int F6 = Parent.add(new Group("f6", Group.TagField), G);
            Parent.add(new Attr("PossibleForms", DelfType.typeString), F6);
            Parent.add(new Attr("value", DelfType.typeString), F6);
            Engine.addForm(Parent);
            foreach (string Name in new[] { "B2", "B3" })
            {
                Form Child = new Form(Name, 5);
                Child.add(new Attr("Enclosure", DelfType.typeInt));
                Engine.addForm(Child);
            }
            EngineApi.LoadPackage(Engine);
            // Parent instance 0 of form "1" must exist before any of its attributes can be
            // written, so a failed creation stops the setup here.
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", 0));
            // f5 sits directly on the page and accepts only B2, so connecting form "2" reaches it
            // but form "3" does not.
            TDelfAttributes.SetEncodedAttribute(Field("f5", "PossibleForms"), "[\"B2\"]");
            // f6 sits inside group g1, so its address names g1 where the page-level helper passes
            // an empty group; it accepts both child forms.
            TDelfAttributes.SetEncodedAttribute(TDelfAddressFactory.New(Pkg, Root, "1", 0, "sid1", "g1", "", -1, "f6", "PossibleForms", true), "[\"B2\",\"B3\"]");
        }

        public void Dispose()
        {
            EngineApi.UnloadPackage(Pkg);
        }

        /// <summary>
        /// Addresses a field placed directly on page sid1 of parent instance 0, with no group and
        /// no endless row (-1); it cannot reach f6, which needs the group name.
        /// </summary>
        static IDelfAddress Field(string FieldName, string Attribute)
        {
            return TDelfAddressFactory.New(Pkg, Root, "1", 0, "sid1", "", "", -1, FieldName, Attribute, true);
        }

        static IDelfAddress F6Value()
        {
            return TDelfAddressFactory.New(Pkg, Root, "1", 0, "sid1", "g1", "", -1, "f6", "value", true);
        }

        [Fact]
        public void A_child_form_is_connected_in_every_field_that_accepts_it()
        {
            // Each connection appends the enclosure number to every accepting field in call order,
            // so two calls for form "2" give [7,9] in both f5 and f6.
            Assert.True(TDelfConnections.ConnectForm(Pkg, Root, "1", 0, "2", 7));
            Assert.True(TDelfConnections.ConnectForm(Pkg, Root, "1", 0, "2", 9));
            Assert.Equal("[7,9]", TDelfAttributes.GetEncodedAttribute(Field("f5", "value")));
            Assert.Equal("[7,9]", TDelfAttributes.GetEncodedAttribute(F6Value()));

            // Form 3 is accepted by f6 only (found inside its group).
            Assert.True(TDelfConnections.ConnectForm(Pkg, Root, "1", 0, "3", 4));
            Assert.Equal("[7,9,4]", TDelfAttributes.GetEncodedAttribute(F6Value()));
            Assert.Equal("[7,9]", TDelfAttributes.GetEncodedAttribute(Field("f5", "value")));
            // No field lists a form for id "4", so nothing is connected and the call returns
            // false.
            Assert.False(TDelfConnections.ConnectForm(Pkg, Root, "1", 0, "4", 1));
        }

        [Fact]
        public void The_parent_that_can_take_a_child_form_is_found()
        {
            string Parent;
            int Instance;
            // Given only the child form, the lookup searches for a parent instance with a field
            // that accepts it and returns that parent's form id and instance; form "3" is accepted
            // by f6 of parent "1" instance 0.
            Assert.True(TDelfConnections.CanConnectForm(Pkg, Root, "3", out Parent, out Instance));
            Assert.Equal("1", Parent);
            Assert.Equal(0, Instance);
            Assert.False(TDelfConnections.CanConnectForm(Pkg, Root, "1", out Parent, out Instance));
            // With the parent instance given, only that instance's fields are checked: "2" is
            // accepted there, "5" is not.
            Assert.True(TDelfConnections.CanConnectForm(Pkg, Root, "1", 0, "2"));
            Assert.False(TDelfConnections.CanConnectForm(Pkg, Root, "1", 0, "5"));
        }

        [Fact]
        public void Disconnecting_removes_the_number_from_fields_with_a_bilnr()
        {
            // f5 gets a bilnr while f6 has none; the asserts below show that only fields with a
            // bilnr lose the disconnected number.
            TDelfAttributes.SetEncodedAttribute(Field("f5", "bilnr"), "[7,9]");
            TDelfAttributes.SetEncodedAttribute(Field("f5", "value"), "[7,9]");
            TDelfAttributes.SetEncodedAttribute(F6Value(), "[7,9]");
            TDelfConnections.DisconnectForm(Pkg, Root, 7, "1", 0);
            Assert.Equal("[9]", TDelfAttributes.GetEncodedAttribute(Field("f5", "value")));
            // f6 has no bilnr and keeps its numbers.
            Assert.Equal("[7,9]", TDelfAttributes.GetEncodedAttribute(F6Value()));

            // When the only number is the one removed, the value is unlocked instead.
            TDelfAttributes.SetEncodedAttribute(Field("f5", "bilnr"), "[9]");
            // f5's value is [9] after the earlier call, so removing 9 would leave it empty; the
            // test expects the value to be unlocked in that case.
            TDelfConnections.DisconnectForm(Pkg, Root, 9, "1", 0);
            Assert.False(TDelfAttributes.IsLocked(Field("f5", "value")));
        }

        [Fact]
        public void Disconnecting_takes_the_number_out_of_the_value_whatever_the_bilnr_holds()
        {
            TDelfAttributes.SetEncodedAttribute(Field("f5", "bilnr"), "[3]");
            TDelfAttributes.SetEncodedAttribute(Field("f5", "value"), "[7,9]");
            // The bilnr holds [3], which does not contain 7, yet 7 is still taken out of the
            // value, so the bilnr only has to be present.
            TDelfConnections.DisconnectForm(Pkg, Root, 7, "1", 0);
            Assert.Equal("[9]", TDelfAttributes.GetEncodedAttribute(Field("f5", "value")));
        }

        [Fact]
        public void An_enclosure_number_finds_its_form_instance()
        {
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "2", 3));
            TDelfConnections.ChangeEnclosureNo(Pkg, Root, "2", 3, 12);
            // Without form data the number is not written.
            string Form = "";
            int Instance = 0;
            // No form data is registered for form "2" yet, so ChangeEnclosureNo stores nothing and
            // the lookup for 12 fails.
            Assert.False(TDelfConnections.GetInstanceFromEnclno(Pkg, Root, 12, ref Form, ref Instance));

            // Registering an empty form data object for form "2" under the root is enough for the
            // next ChangeEnclosureNo to store the number.
            DelfPackageDataUnit.TDelfPackageData.GetInstance(Root).SetFormData("2", new DelfPackageDataUnit.TDelfFormData());
            TDelfConnections.ChangeEnclosureNo(Pkg, Root, "2", 3, 12);
            Assert.True(TDelfConnections.GetInstanceFromEnclno(Pkg, Root, 12, ref Form, ref Instance));
            Assert.Equal("2", Form);
            Assert.Equal(3, Instance);
            Assert.False(TDelfConnections.GetInstanceFromEnclno(Pkg, Root, 0, ref Form, ref Instance));
        }
    }
}
