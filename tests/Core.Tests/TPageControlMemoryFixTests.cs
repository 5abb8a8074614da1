/*
 * Checks the page-control memory helper against the VCL's private static control hash, reached by
 * reflection. The helper must clear the value stored for the given handle key while keeping the
 * key, leave other entries alone, and ignore a key that is not in the table.
 */
using System.Collections;
using System.Reflection;
using Core;
using Xunit;

namespace Core.Tests
{
    public class TPageControlMemoryFixTests
    {
        // The page controls of 052 call this when their window handle goes away.
        [Fact]
        public void RemoveHandleControlRelation_ClearsTheControlOfThatHandleOnly()
        {
            var table = (Hashtable)typeof(Borland.Vcl.Units.Controls)
                .GetField("ControlHash", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            object gone = new object(), kept = new object();
            table[gone] = "page";
            table[kept] = "other page";

            TPageControlMemoryFix.RemoveHandleControlRelation(gone);
            TPageControlMemoryFix.RemoveHandleControlRelation(new object());

            Assert.True(table.ContainsKey(gone));
            Assert.Null(table[gone]);
            Assert.Equal("other page", table[kept]);
        }
    }
}
