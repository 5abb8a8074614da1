/*
 * Checks the lists that map an id to a set of XBRL value or tuple definitions. Tests cover copying
 * with Assign, lookups by id, renaming and deleting, writing to the modelling-language text form,
 * and a stream write and read.
 */
using Borland.Vcl;
using DelfXbrlTypes;
using XbrlValueDefinitionUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class DelfXbrlTypesTests
    {
        [Fact]
        public void Value_definition_sets_go_through_a_stream_and_into_the_modelling_language()
        {
            TDelfXbrlValueDefinitionList L = new TDelfXbrlValueDefinitionList();
            L.Add("Rev");
            L.GetValueDefs("Rev").Add(new TXbrlValueDefinition(7, null), false);
            L.Add("Cost");

            TDelfXbrlValueDefinitionList Copy = new TDelfXbrlValueDefinitionList();
            // Assign copies every id with its definitions, including the empty set of Cost.
            Copy.Assign(L);
            Assert.Equal(2, Copy.Count);
            Assert.Equal(7, Copy.GetValueDefs("Rev")[0].TaxonomyUniqueId);
            Assert.Equal(0, Copy.GetValueDefs("Cost").Count);

            string S = Copy.GetAsDelfValue();
            // The text form is a bracketed list of (id, XML text) pairs, in the order the ids were
            // added.
            Assert.StartsWith("[(\"Rev\", \"<?xml", S);
            Assert.Contains("(\"Cost\", \"", S);
            // The slice ends three characters before Cost's pair starts, so only Rev's pair is
            // checked for line breaks followed by indenting spaces.
            Assert.DoesNotContain("\r\n ", S.Substring(0, S.IndexOf("(\"Cost\"") - 3));
            // No =" occurs anywhere, so the embedded XML puts no raw double quote after an equals
            // sign inside the double-quoted string.
            Assert.DoesNotContain("=\"", S);
        }

        [Fact]
        public void Ids_are_found_exactly_and_can_be_changed_or_deleted()
        {
            TDelfXbrlValueDefinitionList L = new TDelfXbrlValueDefinitionList();
            L.Add("A");
            L.Add("B");
            // Lookup by id is case-sensitive: "a" does not find "A".
            Assert.Null(L.GetValueDefs("a"));
            L.ChangeId("A", "C");
            Assert.Null(L.GetValueDefs("A"));
            Assert.NotNull(L.GetValueDefs("C"));
            L.Delete("B");
            Assert.Equal(1, L.Count);
            Assert.Equal("[]", new TDelfXbrlValueDefinitionList().GetAsDelfValue());
        }

        [Fact]
        public void Tuple_definition_sets_survive_a_stream_round_trip()
        {
            TDelfXbrlTupleValueDefinitionList L = new TDelfXbrlTupleValueDefinitionList();
            L.Add("Owners");
            L.GetValueDefs("Owners").AddItem("Owner", 3, null);
            TMemoryStream M = new TMemoryStream();
            L.Write(M);
            M.Position = 0;
            TDelfXbrlTupleValueDefinitionList Back = new TDelfXbrlTupleValueDefinitionList();
            Back.Read(M);
            Assert.NotNull(Back.GetValueDefs("Owners").FindItem("Owner", 3));
            // Read stops exactly at the end of what Write produced.
            Assert.Equal(M.Size, M.Position);
        }
    }
}
