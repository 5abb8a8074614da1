/*
 * Checks that freeing a page control or a tab control clears its entry in the VCL's private static
 * ControlHash table, which maps window handles to controls. The table is read by reflection on
 * each use, and reading Handle first makes the window exist so there is an entry to check.
 */
using System.Collections;
using System.Reflection;
using VelvoNex;
using ZalvoZo;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The page and tab controls (052) that drop their entry from the VCL's handle table when their window goes (Core.TPageControlMemoryFix).</summary>
    public class CyveviaPageControlTests
    {
        static Hashtable ControlHash()
        {
            return (Hashtable)typeof(Borland.Vcl.Units.Controls).GetField("ControlHash", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void FreeingThePageControlReleasesItsHandleEntry()
        {
            TCyveviaPageControl Pages = new TCyveviaPageControl(null);
            object Handle = Pages.Handle;
            Assert.Same(Pages, ControlHash()[Handle]);
            Pages.Free();
            // The key stays in the table; only the control it maps to is cleared, so a lookup by
            // that handle gets null instead of the freed control.
            Assert.True(ControlHash().ContainsKey(Handle));
            Assert.Null(ControlHash()[Handle]);
        }

        [Fact]
        public void FreeingTheTabControlReleasesItsHandleEntry()
        {
            TCyveviaTabControl Tabs = new TCyveviaTabControl(null);
            object Handle = Tabs.Handle;
            Assert.Same(Tabs, ControlHash()[Handle]);
            Tabs.Free();
            Assert.Null(ControlHash()[Handle]);
        }
    }
}
