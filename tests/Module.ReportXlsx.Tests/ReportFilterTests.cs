/*
 * Tests UseFilterJoin, which filters a row sequence by a filter text, and
 * ContainsExpression.Expression, which builds such text from a member expression and a set of
 * values. An empty filter, one that does not parse, or one that fails on any row all leave the
 * sequence as it was.
 */
using System.Linq;
using Module.ReportXlsx.Common;
using Module.ReportXlsx.Common.Data;
using Xunit;

namespace Module.ReportXlsx.Tests
{
    public class ReportFilterTests
    {
        public class Row
        {
            public string ID { get; set; }
            public string Name { get; set; }
        }

        private static readonly Row[] Rows =
        {
            new Row { ID = "A1", Name = "水泥" }, new Row { ID = "B2", Name = "风机" }, new Row { ID = "C3", Name = "电缆" }
        };

        [Fact]
        public void ChosenCodesFilter_KeepsOnlyTheRowsWhoseIdWasChosen()
        {
            // The chosen codes A1 and C3 go into a Contains test on ID, so B2 is filtered out.
            var filter = ContainsExpression.Expression(".Contains(ID)", new[] { "A1", "C3" }.AsEnumerable());

            Assert.Equal(new[] { "A1", "C3" }, Rows.UseFilterJoin(filter).Select(r => r.ID));
        }

        [Fact]
        public void NameFilter_WithCharactersGivenOneByOne_KeepsRowsWhoseNameIsOneOfThem()
        {
            var rows = new[] { new Row { ID = "1", Name = "电" }, new Row { ID = "2", Name = "砂" }, new Row { ID = "3", Name = "水" } };

            // The values are passed one by one here; 砂 is not among them, so only rows 1 and 3
            // stay.
            var filter = ContainsExpression.Expression(".Contains(Name)", "电", "风", "水");

            Assert.Equal(new[] { "1", "3" }, rows.UseFilterJoin(filter).Select(r => r.ID));
        }

        [Fact]
        public void EmptyOrBrokenFilter_LeavesTheRowsAsTheyAre()
        {
            Assert.Equal(3, Rows.UseFilterJoin("").Count());
            // Malformed filter text keeps all three rows instead of throwing.
            Assert.Equal(3, Rows.UseFilterJoin("ID ==== ").Count());
            // An empty member expression with no values builds an empty filter, which
            // UseFilterJoin treats as no filter.
            Assert.Equal("", ContainsExpression.Expression("", new string[0].AsEnumerable()));
        }

        [Fact]
        public void FilterFailingOnARow_LeavesTheRowsAsTheyAre()
        {
            var rows = new[] { new Row { ID = "1", Name = "水泥" }, new Row { ID = "2" } };

            // Row 2's Name is null, so Name.Length fails on it and the whole filter is dropped:
            // row 2 stays, and row 1 is returned unfiltered too.
            Assert.Equal(new[] { "1", "2" }, rows.UseFilterJoin("Name.Length > 1").Select(r => r.ID));
        }
    }
}
