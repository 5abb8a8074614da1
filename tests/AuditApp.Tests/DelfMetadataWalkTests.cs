/*
 * Checks that the rates update walks every created instance of a form, every page field and every
 * existing row of an endless section. It sets rateNeedsUpdate to 1 on each field that has that
 * attribute. The form, two instances and one row count are built in the test itself. The package
 * is unloaded in finally so a failed assert does not leave it loaded.
 */
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfFormsUnit;
using RatesManagerUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace AuditApp.Tests
{
    /// <summary>The walk over a form's pages, endless sections and fields (TDelfInterface.IterateMetadata), as the rates update uses it.</summary>
    public class DelfMetadataWalkTests
    {
        const string Pkg = "RatesPkg";

        /// <summary>
        /// Row -1 addresses a field directly on page sid1; a row of 0 or more addresses that row of
        /// endless section E1 instead.
        /// </summary>
        static IDelfAddress Flag(int Inst, string Field, int Row = -1)
        {
            return TDelfAddressFactory.New(Pkg, 1, "1", Inst, "sid1", "", Row >= 0 ? "E1" : "", Row, Field, "rateNeedsUpdate", true);
        }

        [Fact]
        public void Rate_fields_are_flagged_in_every_form_instance_and_every_endless_row()
        {
            DomKnow Engine = new DomKnow(Pkg);
            Form F = new Form("B1", 3);
            int Page = F.add(new Group("sid1", Group.TagPage));
            int F1 = F.add(new Group("f1", Group.TagField), Page);
            F.add(new Attr("value", DelfType.typeDouble), F1);
            F.add(new Attr("rateNeedsUpdate", DelfType.typeBool), F1);
            int F2 = F.add(new Group("f2", Group.TagField), Page);
            F.add(new Attr("value", DelfType.typeString), F2);
            int E1 = F.add(new Group("E1", Group.TagEndless), Page);
            int F4 = F.add(new Group("f4", Group.TagField), E1);
            F.add(new Attr("rateNeedsUpdate", DelfType.typeBool), F4);
            // The row count is an attribute of section E1 itself; the flags below show the walk
            // visits only rows below it.
            F.add(new Attr(Form.RowCountName, DelfType.typeInt), E1);
            Engine.addForm(F);
            EngineApi.LoadPackage(Engine);
            try
            {
                Assert.True(TDelfForms.CreateForm(Pkg, 1, "1", 0));
                Assert.True(TDelfForms.CreateForm(Pkg, 1, "1", 2));
                // An empty field name with group E1 and row -1 addresses the section's own row
                // count: instance 0 gets two rows, instance 2 none.
                TDelfAttributes.SetIntAttribute(TDelfAddressFactory.New(Pkg, 1, "1", 0, "sid1", "", "E1", -1, "", Form.RowCountName, true), 2);

                TRatesManager.UpdateFields(TRatesManager.TRatesManagerClass.Instance, Pkg, 1);

                Assert.Equal(1, TDelfAttributes.GetIntAttribute(Flag(0, "f1")));
                Assert.Equal(1, TDelfAttributes.GetIntAttribute(Flag(2, "f1")));
                Assert.Equal(1, TDelfAttributes.GetIntAttribute(Flag(0, "f4", 0)));
                Assert.Equal(1, TDelfAttributes.GetIntAttribute(Flag(0, "f4", 1)));
                // Row 2 lies past the row count of 2 (rows 0 and 1), so no flag is created there.
                Assert.False(TDelfAttributes.HasAttribute(Flag(0, "f4", 2)));
                // Instance 2 has no rows, so nothing in its table is flagged.
                Assert.False(TDelfAttributes.HasAttribute(Flag(2, "f4", 0)));
            }
            finally
            {
                EngineApi.UnloadPackage(Pkg);
            }
        }
    }
}
