/*
 * Tests the JSON reader: Parse turns a text into an object, and values are read back as strings by
 * key, with nested objects and arrays reached by casting what GetItem returns. Numbers come back
 * as their digits, and a missing key reads as "". Text that is not an object, null included,
 * yields an object with no members.
 */
using JsonUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class JsonUnitTests
    {
        [Fact]
        public void Parse_ReadsValuesObjectsAndArraysOfABvReply()
        {
            IJsonObject json = TJsonParser.Parse("{\"kod\": \"4005\", \"antal\": 12, \"org\": {\"namn\": \"Exempel AB\"}, \"fel\": [{\"text\": \"a\"}, {\"text\": \"b\"}]}");

            Assert.Equal("4005", json.GetValue("kod"));
            // The number 12 is stored unquoted but is read back as the string "12", as every
            // scalar is.
            Assert.Equal("12", json.GetValue("antal"));
            Assert.Equal("Exempel AB", json.GetObject("org").GetValue("namn"));
            IJsonArray errors = json.GetArray("fel");
            Assert.Equal(2, errors.Count());
            Assert.Equal("b", ((IJsonObject)errors.GetItem(1)).GetValue("text"));
            // A key the reply does not contain gives an empty string instead of an error.
            Assert.Equal("", json.GetValue("saknas"));
        }

        [Fact]
        public void Parse_ReadsArraysOfStringsNumbersAndArrays()
        {
            IJsonObject json = TJsonParser.Parse("{\"funktioner\": [\"VD\", 12, [true]], \"kod\": \"0\"}");

            IJsonArray items = json.GetArray("funktioner");
            Assert.Equal(3, items.Count());
            // Array items come back untyped, so a string or number item is cast to IJsonValue
            // before GetValue.
            Assert.Equal("VD", ((IJsonValue)items.GetItem(0)).GetValue());
            Assert.Equal("12", ((IJsonValue)items.GetItem(1)).GetValue());
            // An item that is itself an array is still an IJsonValue, and its elements are reached
            // through GetValueArray.
            Assert.Equal(1, ((IJsonValue)items.GetItem(2)).GetValueArray().Count());
            Assert.Equal("0", json.GetValue("kod"));
        }

        [Fact]
        public void Parse_UnescapesQuoteSlashAndBackslashOnly()
        {
            IJsonObject json = TJsonParser.Parse("{\"t\": \"a\\\"b\\/c\\\\d\\ne\"}");

            // Only \" \/ and \\ become one character each, so the \n sequence stays a backslash
            // followed by n.
            Assert.Equal("a\"b/c\\d\\ne", json.GetValue("t"));
        }

        [Fact]
        public void Parse_TextThatIsNoObject_GivesAnEmptyObject()
        {
            // Plain text with no braces, as a failed reply might be, parses to an empty object
            // rather than throwing.
            Assert.Equal(0, TJsonParser.Parse("Bad Gateway").Count());
            Assert.Equal(0, TJsonParser.Parse(null).Count());
        }
    }
}
