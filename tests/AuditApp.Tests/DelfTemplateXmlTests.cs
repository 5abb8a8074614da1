/*
 * Checks the XML template type for form field values. Tests build a template in memory and
 * round-trip it through a stream, insert list items, clear the nothing flag, and apply the entity
 * encoding to text.
 */
using Borland.Vcl;
using DelfTemplateXmlUnit;
using Xunit;
using Unit = DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit;

namespace AuditApp.Tests
{
    public class DelfTemplateXmlTests
    {
        [Fact]
        public void A_delf_template_is_saved_to_a_stream_and_loaded_back()
        {
            IXMLDelfTemplateType T = Unit.NewDelfTemplate();
            T.AppVersion = "12.1";
            IXMLDelfTemplateFormType Form = T.FormList.Add();
            Form.Form = "K10";
            IXMLDelfTemplateFieldType F1 = Form.FieldList.Add();
            F1.Value = "100";
            IXMLDelfTemplateFieldType F2 = Form.FieldList.Add();
            // The second field carries only the nothing flag and no value.
            F2.Nothing = true;
            T.FormList.Add().Form = "K11";

            TMemoryStream S = new TMemoryStream();
            Unit.SaveDelfTemplate(T, S);
            // The stream is rewound after saving, since loading reads from the current position.
            S.Position = 0;
            IXMLDelfTemplateType Back = Unit.LoadDelfTemplate(S);

            Assert.Equal("12.1", Back.AppVersion);
            Assert.Equal(2, Back.FormList.GetCount());
            IXMLDelfTemplateFormType BackForm = Back.FormList[0];
            Assert.Equal("K10", BackForm.Form);
            Assert.Equal(2, BackForm.FieldList.GetCount());
            Assert.Equal("100", BackForm.FieldList[0].Value);
            Assert.False(BackForm.FieldList[0].Nothing);
            Assert.True(BackForm.FieldList[1].Nothing);
            Assert.Equal("K11", Back.FormList[1].Form);
            // A form without fields reads back with an empty field list.
            Assert.Equal(0, Back.FormList[1].FieldList.GetCount());
        }

        [Fact]
        public void Clearing_Nothing_removes_the_attribute_and_Insert_places_an_item()
        {
            IXMLDelfTemplateType T = Unit.NewDelfTemplate();
            IXMLDelfTemplateFormType Form = T.FormList.Add();
            Form.FieldList.Add().Value = "b";
            // Insert(0) places the new field before the one already added.
            Form.FieldList.Insert(0).Value = "a";
            Assert.Equal("a", Form.FieldList[0].Value);
            Assert.Equal("b", Form.FieldList[1].Value);

            IXMLDelfTemplateFieldType F = Form.FieldList[1];
            F.Nothing = true;
            F.Nothing = false;
            // Setting Nothing to false removes the attribute rather than storing a false value.
            Assert.False(F.HasAttribute("nothing"));
            F.SetAttribute("nothing", "true");
            // A raw attribute holding the text true is not read as set, so Nothing does not take
            // that literal as its stored form.
            Assert.False(F.Nothing);
        }

        [Fact]
        public void Values_are_read_through_the_entity_decoding()
        {
            // & and < become named entities, and carriage return and line feed become numeric
            // references.
            Assert.Equal("a&amp;b&lt;&#13;&#10;", Unit.EncodeStr("a&b<\r\n"));
            Assert.Equal("a&b<\"'", Unit.DecodeStr(Unit.EncodeStr("a&b<\"'")));
            // Decoding runs one pass, so &amp;lt; yields &lt; and not <.
            Assert.Equal("&lt;", Unit.DecodeStr("&amp;lt;"));

            IXMLDelfTemplateType T = Unit.NewDelfTemplate();
            IXMLDelfTemplateFieldType F = T.FormList.Add().FieldList.Add();
            F.Value = "x &amp;lt; y";
            // The Value getter applies the same single decoding pass.
            Assert.Equal("x &lt; y", F.Value);
        }
    }
}
