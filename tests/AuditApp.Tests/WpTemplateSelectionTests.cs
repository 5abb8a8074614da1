using Borland.Vcl;
using ControlUtilsUnit;
using WpFileUnit;
using WpMetadataUnit;
using WpSelectionListUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>A word-processor template archive's files, the ones chosen from it, and the dialogs' HTML hint text.</summary>
    public class WpTemplateSelectionTests
    {
        static TWpFile File(string Caption, string Guid)
        {
            return new TWpFile(Caption + ".wp", "Template", Caption, "SVE", "Svenska", Guid, "Letters", "tree", true, "AuditApp", "2024-01-31", "12:00");
        }

        [Fact]
        public void The_files_chosen_are_copies_and_all_files_choose_every_file()
        {
            TWpMetadata Metadata = new TWpMetadata();
            Metadata.Version = new Core.BuildVersion("3.2.1.7");
            Metadata.FileList.Add(File("Engagement letter", "{A}"));
            Metadata.FileList.Add(File("Management letter", "{B}"));

            TWpSelectionList Selection = new TWpSelectionList();
            Selection.Add(Metadata.FileList[1].Duplicate());
            Assert.Equal(1, Selection.Count());
            Assert.NotSame(Metadata.FileList[1], Selection.get_Selections(0));
            Assert.Equal("Management letter", Selection.get_Selections(0).Caption);
            Assert.Equal(-1, Selection.get_Selections(0).OldStreamPosition);
            Assert.True(Selection.IsSelected("{b}"));
            Assert.False(Selection.IsSelected("{A}"));
            Selection.AllFiles = true;
            Assert.True(Selection.IsSelected("{A}"));
            Assert.Same(Metadata.FileList[0], Metadata.FileList.FindGuid("{a}"));
        }

        [Fact]
        public void A_rich_edit_shows_the_text_of_short_html()
        {
            Assert.Equal("Use the space bar.\r\nThe parts marked are made again & yours deleted",
                TCtrlUtils.HtmlToText("<p>Use the <b>space bar</b>.</p>The parts marked\r\nare made again &amp; yours deleted<br>"));
            TRichEdit Edit = new TRichEdit(null);
            TCtrlUtils.SetRichEditFromHtml(TCtrlUtils.it.bki, Edit, 8, "Plain text");
            Assert.Equal("Plain text", Edit.Text);
            Assert.Equal(8, Edit.DefAttributes.Size);
        }
    }
}
