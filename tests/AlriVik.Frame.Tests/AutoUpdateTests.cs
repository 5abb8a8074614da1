/*
 * Checks that UpdateInfo.Parse reads the version and url of an item element, trims spaces around
 * the version, and returns null when url or the item element is missing.
 */
using System;
using ZALRIZA.AutoUpdate;
using Xunit;

namespace AlriVik.Frame.Tests
{
    public class AutoUpdateTests
    {
        [Fact]
        public void UpdateConfig_GivesVersionAndUrl_OrNothingWhenEitherIsMissing()
        {
            var info = UpdateInfo.Parse("<item><version> 5.0.0.170 </version><url>http://127.0.0.1/setup.exe</url></item>");

            Assert.Equal(new Version(5, 0, 0, 170), info.Version);
            Assert.Equal("http://127.0.0.1/setup.exe", info.Url);
            Assert.Null(UpdateInfo.Parse("<item><version>5.0.0.170</version></item>"));
            Assert.Null(UpdateInfo.Parse("<other />"));
        }
    }
}
