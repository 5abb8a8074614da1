/*
 * Exercises the XBRL definition lists and database from outside: tuple value definitions
 * round-trip through an XML node, the database round-trips its items through a zip file, and the
 * mandatory element list reads its items from XML. A shared helper turns a literal XML string into
 * a document element, so Load and Save can be fed without files. The tests share no state except
 * the temp zip file, which the second test deletes in its finally block.
 */
using System.IO;
using Borland.Vcl;
using Ionic.Zip;
using XbrlDatabaseUnit;
using XbrlMandatoryElementUnit;
using XbrlTupleValueDefinitionUnit;
using XbrlValueDefinitionUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class XbrlTests
    {
        /// <summary>
        /// Parses the string into a VCL XML document created with no owner component and returns
        /// the root element, which the lists' Load and Save take directly.
        /// </summary>
        static IXMLNode Root(string Xml)
        {
            IXMLDocument D = new TXMLDocument((System.ComponentModel.Component)null);
            D.LoadFromXML(Xml);
            return D.GetDocumentElement();
        }

        [Fact]
        public void TupleValueDefinitionListSavesAndLoadsATupleList()
        {
            TXbrlTupleValueDefinitionList L = new TXbrlTupleValueDefinitionList(true);
            // The tuple-list declares a count of 3 but holds only two v children, so the loaded
            // ChildValues is padded to three entries with a null last one.
            L.Load(Root("<defs><value taxonomy='3' tuple-id='Owner'><tuple-list count='3'><v>Acme</v><v>51</v></tuple-list></value></defs>"));
            Assert.Equal(1, L.Count);
            Assert.Equal(new[] { "Acme", "51", null }, L[0].ChildValues);

            IXMLNode Out = Root("<defs/>");
            L.Save(Out);
            // Save writes one child per definition under the given node, and its tuple-list is
            // written with all three slots, so the null slot also becomes an element.
            IXMLNode List = Out.GetChildNodes().First().GetChildNodes().FindNode("tuple-list");
            Assert.Equal("3", List.GetAttribute("count"));
            Assert.Equal(3, List.GetChildNodes().GetCount());

            TXbrlTupleValueDefinitionList Back = new TXbrlTupleValueDefinitionList(true);
            Back.Load(Out);
            // Lookup ignores the case of the tuple id but matches the taxonomy id exactly, as the
            // miss with taxonomy 4 shows; the slot that was null comes back as an empty string
            // after the round trip.
            TXbrlTupleValueDefinition D = Back.FindItem("OWNER", 3);
            Assert.NotNull(D);
            Assert.Equal("Acme", D.ChildValues[0]);
            Assert.Equal("", D.ChildValues[2]);
            Assert.Null(Back.FindItem("Owner", 4));

            // Adding an id and taxonomy pair that is already present does not grow the list.
            Back.AddItem("Owner", 3, null);
            Assert.Equal(1, Back.Count);
        }

        [Fact]
        public void DatabaseSavesAndLoadsItsItemsInDataXmlOfAPasswordZip()
        {
            // A random name in the temp folder keeps runs apart, and the finally block removes the
            // file even when an assertion fails.
            string F = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            try
            {
                TXbrlDatabase Db = new TXbrlDatabase();
                TXbrlValueDefinitionList Defs = new TXbrlValueDefinitionList(true);
                Defs.Add(new TXbrlValueDefinition(7, null), false);
                Db.AddItem("Balance", "Cash", Defs);
                TXbrlTupleValueDefinitionList Tuples = new TXbrlTupleValueDefinitionList(true);
                Tuples.AddItem("Owner", 3, null);
                Db.AddItem("Notes", "Owners", Tuples);
                // Section and item names are compared without case, so a second item whose names
                // differ only in case is rejected with an exception.
                Assert.ThrowsAny<System.Exception>(() => Db.AddItem("balance", "CASH", new TXbrlValueDefinitionList(true)));
                Db.Save(F);

                using (ZipFile Z = ZipFile.Read(F))
                {
                    Assert.True(Z.ContainsEntry("data.xml"));
                    // Extracting the entry with no password set throws, while the database's own
                    // Load below reads it back.
                    Assert.ThrowsAny<System.Exception>(() => Z["data.xml"].Extract(new MemoryStream()));
                }

                TXbrlDatabase Back = new TXbrlDatabase();
                Back.Load(F);
                // Lookups by section and item ignore case after loading too; an item holding value
                // definitions gives null when asked for tuple definitions, and an unknown item
                // gives null.
                Assert.Equal(7, Back.GetXbrlDefinitions("balance", "cash")[0].TaxonomyUniqueId);
                Assert.Null(Back.GetXbrlTupleDefinitions("Balance", "Cash"));
                Assert.NotNull(Back.GetXbrlTupleDefinitions("Notes", "Owners").FindItem("Owner", 3));
                Assert.Null(Back.FindItem("Notes", "Nothing"));
            }
            finally
            {
                File.Delete(F);
            }
        }

        [Fact]
        public void MandatoryElementListReadsItsItems()
        {
            TXbrlMandatoryElementList L = new TXbrlMandatoryElementList();
            // The note element between the items is skipped, and the second item has no value
            // child, so its DefaultValue stays null rather than empty.
            L.Load(Root("<m><item><def taxonomy='1'/><value>0</value></item><note/><item><def taxonomy='2'/></item></m>"));
            Assert.Equal(2, L.Count);
            Assert.Equal(1, L[0].ValueDefinition.TaxonomyUniqueId);
            Assert.Equal("0", L[0].DefaultValue);
            Assert.Equal(2, L[1].ValueDefinition.TaxonomyUniqueId);
            Assert.Null(L[1].DefaultValue);
        }
    }
}
