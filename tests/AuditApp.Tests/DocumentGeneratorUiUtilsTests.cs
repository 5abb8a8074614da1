/*
 * Checks that the document generator's UI helpers turn a cell call's parameters into a string and
 * back without loss. The base style, the paragraph style and a cell list of a start section, a
 * text cell and an end section are written out. They are then read back through out parameters,
 * and each value is compared. The second test feeds Read an XML list whose item is of an
 * unrecognised class: Read must throw and leave the list empty.
 */
using DocumentGeneratorTypes;
using DocumentGeneratorUiUtilsUnit;
using iXbrlDataUnit;
using NjXMLStyleManagerUnit;
using XbrlEnumValueDefinitionUnit;
using XbrlTupleValueDefinitionUnit;
using XbrlValueDefinitionUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class DocumentGeneratorUiUtilsTests
    {
        /// <summary>
        /// The list is a start section with tuple definitions, hidden field definitions and iXbrl
        /// data but no value definitions, then a text cell, then an end section with nothing
        /// attached. The read-back list must keep this order and which of the fields are null.
        /// </summary>
        [Fact]
        public void CellTextListWithStyleAndSectionsComesBackAsWritten()
        {
            TNjXMLStyleManager styles = new TNjXMLStyleManager();
            TiXbrlData data = new TiXbrlData();
            data.ValueType = TXbrlValueType.xvtDate;
            TXbrlEnumValueDefinitionList hidden = new TXbrlEnumValueDefinitionList();
            hidden.Add(new TXbrlEnumValueDefinition { Caption = "Country" });
            TCellTextList list = new TCellTextList();
            list.AddSection(true, new TXbrlTupleValueDefinitionList(true), null, hidden, data);
            // Leading, trailing and doubled spaces are in the text, so any trimming or collapsing
            // of whitespace in the string form makes the equality check below fail.
            list.Add("  two  spaces ", new TXbrlValueDefinitionList(true));
            list.AddSection(false);

            string str = TDocumentGeneratorUiUtils.AddTextInCellParametersToString("Body", new TXMLParagraphStyle(), list);

            TAddTextInCellCallType callType;
            string text, baseStyle;
            TXMLParagraphStyle style;
            TXbrlValueDefinitionList defs;
            TiXbrlData readData;
            TCellTextList readList;
            TDocumentGeneratorUiUtils.AddTextInCellParametersFromString(str, styles, out callType, out text, out baseStyle, out style, out defs, out readData, out readList);
            // With a cell list given, the call type read back is atcctFour and the plain text
            // comes back empty; the content travels in the list instead.
            Assert.Equal(TAddTextInCellCallType.atcctFour, callType);
            Assert.Equal("Body", baseStyle);
            Assert.Equal("", text);
            Assert.NotNull(style);
            Assert.Equal(3, readList.Count);
            TSectionCellItem start = Assert.IsType<TSectionCellItem>(readList[0]);
            Assert.True(start.StartSection);
            Assert.NotNull(start.XbrlTupleValueDefs);
            Assert.Null(start.XbrlValueDefs);
            Assert.Equal("Country", start.XbrlHiddenFieldDefs.get_Items(0).Caption);
            Assert.Equal(TXbrlValueType.xvtDate, start.iXbrlData.ValueType);
            TTextCellItem cellText = Assert.IsType<TTextCellItem>(readList[1]);
            Assert.Equal("  two  spaces ", cellText.Text);
            Assert.NotNull(cellText.XbrlValueDefs);
            Assert.Null(cellText.iXbrlData);
            TSectionCellItem end = Assert.IsType<TSectionCellItem>(readList[2]);
            Assert.False(end.StartSection);
            Assert.Null(end.XbrlTupleValueDefs);
            Assert.Null(end.XbrlHiddenFieldDefs);
            Assert.Null(end.iXbrlData);
        }

        [Fact]
        public void AListHoldingACellOfAnUnknownKindIsRefusedAndEmptied()
        {
            Borland.Vcl.IXMLNode root = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0").AddChild("list");
            // The class attribute names no known kind of cell item, and that is what makes Read
            // refuse the node.
            root.AddChild("item", -1).SetAttribute("class", "picture");
            TCellTextList list = new TCellTextList();
            list.Add("kept");
            Assert.Throws<System.Exception>(() => list.Read(root));
            // The item added before the read is gone as well, so a failed read leaves an empty
            // list rather than the old items or part of the read.
            Assert.Equal(0, list.Count);
        }
    }
}
