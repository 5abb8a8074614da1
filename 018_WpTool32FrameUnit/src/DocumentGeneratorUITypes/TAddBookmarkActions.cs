using BookmarkManagerUnit;

namespace DocumentGeneratorUITypes
{
    /// <summary>
    /// Lets the host add its actions to a bookmark the table editor makes in a node (TXmlTable32Frame.DoAddBookmarks).
    /// </summary>
    [Borland.Delphi.TUnitName("DocumentGeneratorUITypes")]
    public delegate void TAddBookmarkActions(TBookmark aBookmark, string aNodeBookmarkId);
}
