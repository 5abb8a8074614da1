/*
 * Writes a three-line topic file and checks that TTopicIDList reads "#define NAME number" lines as
 * context numbers and "NAME=page" lines as pages, trimming blanks round the name and page.
 * GetMapNumber matches names regardless of case and gives 0 for a topic that only has a page.
 * GetUrl throws KeyNotFoundException for an unknown topic.
 */
using System.Collections.Generic;
using System.IO;
using HelpSystemTopicIDCodingClasses;
using Xunit;

namespace WeltaTix.Tests
{
    public class HelpTopicTests
    {
        [Fact]
        public void TheHelpViewerFindsATopicsContextNumberAndPageInTheTopicFile()
        {
            string FileName = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(FileName, new[] { "#define IDH_PLANNING 1200", "IDH_PLANNING=planning.htm", "  IDH_RISK = risk/risk.htm " });
                TTopicIDList List = new TTopicIDList(FileName);
                Assert.Equal(1200, List.GetMapNumber("idh_planning"));
                Assert.Equal("planning.htm", List.GetUrl("IDH_PLANNING"));
                Assert.Equal("risk/risk.htm", List.GetUrl("IDH_RISK"));
                // a topic without a number has no context; an unknown topic has no page
                Assert.Equal(0, List.GetMapNumber("IDH_RISK"));
                Assert.Throws<KeyNotFoundException>(() => List.GetUrl("IDH_NONE"));
            }
            finally
            {
                // The temporary file is removed even when an assertion fails.
                File.Delete(FileName);
            }
        }
    }
}
