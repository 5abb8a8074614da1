/*
 * Tests a string list whose lines are split into columns by a settable separator, covering
 * reading, writing, quoting and searching by column.
 */
using SeparatedStringList;
using Xunit;

namespace AuditApp.Tests
{
    public class SeparatedStringListTests
    {
        [Fact]
        public void ColumnsAreReadAndWrittenBySeparator()
        {
            TSeparatedStringList L = new TSeparatedStringList();
            L.Separator = ";";
            L.Add("1910", "Kasse", "100,50");
            Assert.Equal("1910;Kasse;100,50", L.get_Lines(0));
            Assert.Equal(3, L[0]);
            Assert.Equal("Kasse", L.get_Strings(0, 1));
            Assert.Equal("100,50", L.get_Strings(0, 2));
            Assert.Equal("", L.get_Strings(0, 3));

            L.set_Strings(0, 1, "Bank");
            Assert.Equal("1910;Bank;100,50", L.get_Lines(0));
            // IndexOf searches one column and ignores case: bank finds Bank in column 1 but not in
            // column 0.
            Assert.Equal(0, L.IndexOf("bank", 1));
            Assert.Equal(-1, L.IndexOf("bank", 0));
        }

        [Fact]
        public void QuotedColumnsKeepTheirSeparators()
        {
            TSeparatedStringList L = new TSeparatedStringList();
            L.Separator = ";";
            L.Add("3000", "x");
            // A value holding the separator is written quoted and read back without the quotes.
            L.set_Strings(0, 1, "Salg; innland");
            Assert.Equal("3000;\"Salg; innland\"", L.get_Lines(0));
            Assert.Equal("Salg; innland", L.get_Strings(0, 1));
            // A quoted first column keeps its separator inside it, so c is column 1.
            L.set_Lines(0, "\"a;b\";c");
            Assert.Equal("c", L.get_Strings(0, 1));
        }

        [Fact]
        public void TabIsTheDefaultSeparator()
        {
            TSeparatedStringList L = new TSeparatedStringList();
            L.Add("a", "b");
            Assert.Equal("a\tb", L.get_Lines(0));
            Assert.Equal("b", L.get_Strings(0, 1));
        }
    }
}
