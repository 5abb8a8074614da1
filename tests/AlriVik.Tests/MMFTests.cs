/*
 * Round-trips objects through MMF as JSON. Push stores a value's Newtonsoft serialization, and
 * Pull or PullEnumerable rebuild objects from it, while PullString returns the stored text. A
 * later Push replaces the earlier text, and serializer settings given to Push must be given to
 * Pull as well.
 */
using System.Collections.Generic;
using System.Linq;
using AlriVik.Infrastucture;
using Newtonsoft.Json;
using Xunit;

namespace AlriVik.Tests
{
    public class MMFTests
    {
        public class Row
        {
            public string ID { get; set; }
            public decimal Price { get; set; }
        }

        [Fact]
        public void CopiedRows_ArePastedBack_AsNewObjects()
        {
            var rows = new List<Row> { new Row { ID = "a", Price = 1.5m }, new Row { ID = "b", Price = 2m } };
            MMF.Push(rows, false);

            var pasted = MMF.PullEnumerable<Row>().ToList();
            Assert.Equal(new[] { "a", "b" }, pasted.Select(m => m.ID));
            Assert.Equal(new[] { 1.5m, 2m }, pasted.Select(m => m.Price));
            // The fields match but the reference differs, so the rows were rebuilt from the stored
            // JSON.
            Assert.NotSame(rows[0], pasted[0]);
            Assert.Equal(JsonConvert.SerializeObject(rows), MMF.PullString());
        }

        [Fact]
        public void ALaterCopy_ReplacesTheEarlierOne_AndSettingsApplyBothWays()
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
            MMF.Push(new List<Row> { new Row { ID = "long-earlier-copy-0123456789" } });
            // With the last argument true, the stored text holds line breaks.
            MMF.Push(new Row { ID = "x" }, settings, true);

            Assert.Contains("$type", MMF.PullString());
            Assert.Contains("\n", MMF.PullString());
            Assert.Equal("x", MMF.Pull<Row>(settings).ID);
        }
    }
}
