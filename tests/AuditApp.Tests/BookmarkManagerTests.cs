/*
 * Tests TBookmarkManager and TBookmarkBase. It covers writing bookmarks into an XML node and
 * reading them back with their actions, and renaming bookmarks that collide with another node's.
 * It also covers parsing action strings, naming table-cell bookmarks, comparing nodes and edit
 * sections, and collecting actions. TTestBookmarkAction is registered in TBookmarkActionsFactory
 * under "Test" for each test and unregistered on Dispose. Its data survives a round trip through
 * GetDataStr and SetDataStr, which is how tests see actions restored after Read.
 */
using System;
using BookmarkActionsFactoryUnit;
using BookmarkManagerBaseUnit;
using BookmarkManagerUnit;
using Borland.Vcl;
using Borland.Vcl.Units;
using PelviZo;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// An action kind as the document generator registers them: it keeps its data string and counts its runs.
    /// </summary>
    public class TTestBookmarkAction : TBookmarkAction
    {
        /// <summary>
        /// GetDataStr and SetDataStr read and write this field, so after Read it holds the string
        /// that was written.
        /// </summary>
        public string Data = "";
        public int Executed;

        public TTestBookmarkAction(string aId, TBookmarkBase aBookmark) : base(aId, aBookmark)
        {
            // The caption is the registration id, "Test" when made by the factory.
            FCaption = aId;
        }

        public override bool Execute(TMEPStorageUnit aStorageUnit, string aBookmarkId)
        {
            // Every run is counted and reported as successful.
            Executed++;
            return true;
        }

        public override string GetDataStr() { return Data; }

        public override void SetDataStr(string Value) { Data = Value; }
    }

    public class BookmarkManagerTests : IDisposable
    {
        public BookmarkManagerTests()
        {
            // The metaclass built from the type handle lets CreateAction("Test", ...) build this
            // type, which AddAction relies on in its cast.
            TBookmarkActionsFactory.RegisterAction(new TBookmarkAction.TMetaClass(typeof(TTestBookmarkAction).TypeHandle), "Test");
        }

        public void Dispose()
        {
            TBookmarkActionsFactory.UnregisterAction("Test");
        }

        static IXMLNode NewRoot()
        {
            IXMLDocument Doc = XmlDoc.NewXMLDocument();
            return Doc.AddChild("bookmarks");
        }

        static TTestBookmarkAction AddAction(TBookmarkBase Bookmark, string Data)
        {
            // The cast fails if the registration in the constructor is missing.
            TTestBookmarkAction Action = (TTestBookmarkAction)TBookmarkActionsFactory.CreateAction("Test", Bookmark);
            Action.Data = Data;
            Bookmark.AddAction(Action);
            return Action;
        }

        [Fact]
        public void BookmarksWrittenToTheDocumentAreReadBackWithTheirActions()
        {
            object Stream = new object();
            // With prefix "{AB}" the first id is "AB0": the braces are dropped and a running
            // number is appended.
            TBookmarkManager Writer = new TBookmarkManager("{AB}");
            TBookmarkBase Bookmark = Writer.AddTableBookmark("node1", Stream);
            // The data holds a comma and quotes. The action string read elsewhere separates
            // entries by commas and kind from data by "$$", so this shows the data is kept intact.
            AddAction(Bookmark, "page 2, \"left\"");
            IXMLNode Root = NewRoot();
            Writer.Write(Root);

            TBookmarkManager Reader = new TBookmarkManager();
            TObjectList NewBookmarks = new TObjectList();
            // Read with the same stream object and node id. NewBookmarks receives the bookmarks
            // that were created.
            Reader.Read(Root, Stream, "node1", NewBookmarks, null);

            Assert.Equal("AB0", Bookmark.Id);
            Assert.Equal(1, Reader.Count);
            Assert.Same(Reader[0], NewBookmarks[0]);
            Assert.Equal("AB0", Reader[0].Id);
            Assert.Equal("node1", Reader[0].NodeBookmarkId);
            Assert.Equal(1, Reader[0].ActionCount);
            Assert.Equal("page 2, \"left\"", ((TTestBookmarkAction)Reader[0][0]).Data);
        }

        [Fact]
        public void ABookmarkReadForAnotherNodeIsRenamedOnlyWhenChangesAreCollected()
        {
            TBookmarkManager Writer = new TBookmarkManager();
            // Both managers use the default prefix, so the written bookmark's id collides with the
            // one the reader already holds for "nodeX".
            Writer.AddTableBookmark("node1", null);
            IXMLNode Root = NewRoot();
            Writer.Write(Root);

            TBookmarkManager Reader = new TBookmarkManager();
            TBookmarkBase Existing = Reader.AddTableBookmark("nodeX", null);
            TObjectList NewBookmarks = new TObjectList();
            // Without a changed-ids list, Read hands back the existing bookmark and renames
            // nothing.
            Reader.Read(Root, null, "node1", NewBookmarks, null);
            Assert.Same(Existing, NewBookmarks[0]);

            TStringList ChangedIds = new TStringList();
            NewBookmarks = new TObjectList();
            // With a list given, Read adds a new bookmark whose id is a GUID without braces. The
            // list maps the old id "0" to the new one.
            Reader.Read(Root, null, "node1", NewBookmarks, ChangedIds);
            TBookmarkBase Renamed = (TBookmarkBase)NewBookmarks[0];
            Assert.NotSame(Existing, Renamed);
            Assert.Equal("node1", Renamed.NodeBookmarkId);
            Assert.Equal(Renamed.Id, ChangedIds.get_Values("0"));
            Assert.True(Guid.TryParse(Renamed.Id, out Guid _));
            Assert.DoesNotContain("{", Renamed.Id);
            // The existing bookmark plus the renamed one. The first Read added nothing.
            Assert.Equal(2, Reader.Count);
        }

        [Fact]
        public void ActionsWithoutAnIdOrOfAnUnregisteredKindAreSkipped()
        {
            IXMLNode Root = NewRoot();
            IXMLNode Node = Root.AddChild("bm");
            Node.SetAttribute("id", "7");
            // Of the four entries, "NoSeparator" has no "$$" and "Other" has no registered kind.
            // Only the data a and c become actions, in order.
            Node.SetNodeValue("Test$$a,NoSeparator,Other$$b,Test$$c");
            TBookmarkManager Reader = new TBookmarkManager();

            // Null lists for new bookmarks and changed ids are accepted.
            Reader.Read(Root, null, "n", null, null);

            TBookmarkBase Bookmark = Reader[0];
            Assert.Equal(2, Bookmark.ActionCount);
            Assert.Equal("a", ((TTestBookmarkAction)Bookmark[0]).Data);
            Assert.Equal("c", ((TTestBookmarkAction)Bookmark[1]).Data);
            // The factory returns null for an unregistered kind, which is why that entry was
            // dropped.
            Assert.Null(TBookmarkActionsFactory.CreateAction("Other", Bookmark));
        }

        [Fact]
        public void CellBookmarksCarryRowColumnAndHeaderInTheirName()
        {
            TBookmarkManager Manager = new TBookmarkManager();
            TBookmarkBase Bookmark = Manager.AddTableBookmark("n", null);
            IXMLNode Cell = NewRoot().AddChild("cell");
            Cell.AddChild("p");

            // For row 3, column 12 and a header cell the name is "H3.12_0": H for the header, then
            // row.column, an underscore and the bookmark id. The start mark goes before the
            // existing child and the end mark after it, at index 2.
            Bookmark.SetCellStartBookmark(3, 12, true, Cell, true);
            Bookmark.SetCellEndBookmark(3, 12, true, Cell);

            IXMLNode Start = Cell.GetChildNodes().GetNode(0);
            Assert.Equal(TBookmarkBase.BOOKMARK_START_ELEMENT, Start.GetNodeName());
            string Name = Convert.ToString(Start.GetAttribute(TBookmarkBase.BOOKMARK_NAME_ATTR));
            Assert.Equal("H3.12_0", Name);
            Assert.Equal(TBookmarkBase.BOOKMARK_END_ELEMENT, Cell.GetChildNodes().GetNode(2).GetNodeName());

            Assert.True(TBookmarkBase.ParseBookmarkId(Name, out int Row, out int Col, out bool Header));
            Assert.Equal(3, Row);
            Assert.Equal(12, Col);
            Assert.True(Header);
            // Without a leading H the header flag is false. The id is everything after the first
            // underscore, so "A_B" keeps its own underscore.
            Assert.True(TBookmarkBase.ParseBookmarkId("4.5_A_B", out Row, out Col, out Header));
            Assert.Equal(new[] { 4, 5 }, new[] { Row, Col });
            Assert.False(Header);
            Assert.True(TBookmarkBase.IsTableBookmarkId("4.5_A_B", out string Id));
            Assert.Equal("A_B", Id);
            // A name without a row.column prefix is neither parsed nor taken as a table bookmark.
            Assert.False(TBookmarkBase.ParseBookmarkId("plain", out Row, out Col, out Header));
            Assert.False(TBookmarkBase.IsTableBookmarkId("plain", out Id));
        }

        [Fact]
        public void NodesAndEditSectionsAreToldByTheBookmarksOrTheirTableCells()
        {
            object Stream1 = new object();
            object Stream2 = new object();
            TBookmarkManager Manager = new TBookmarkManager();
            // A and B share a stream and differ only in the node id's case. C shares the stream
            // but not the node, and D has another stream.
            string A = Manager.AddTableBookmark("node1", Stream1).Id;
            string B = Manager.AddTableBookmark("NODE1", Stream1).Id;
            string C = Manager.AddTableBookmark("node2", Stream1).Id;
            string D = Manager.AddTableBookmark("node3", Stream2).Id;

            // The cell prefix is stripped and node ids match regardless of case. An unknown id
            // never matches.
            Assert.True(Manager.IsBookmarkInSameNode(A, "1.2_" + B));
            Assert.False(Manager.IsBookmarkInSameNode(A, C));
            Assert.False(Manager.IsBookmarkInSameNode("dummy", A));
            // Edit sections follow the stream object. A and C share Stream1 and match, C and D
            // differ, and an unknown id fails even against itself.
            Assert.True(Manager.IsBookmarkInSameEditSection("H1.1_" + A, C));
            Assert.False(Manager.IsBookmarkInSameEditSection(C, D));
            Assert.False(Manager.IsBookmarkInSameEditSection("dummy", "dummy"));
        }

        [Fact]
        public void TheActionsOfABookmarkAreHandedOnceEach()
        {
            TBookmarkManager Manager = new TBookmarkManager();
            TBookmarkBase Bookmark = Manager.AddTableBookmark("n", null);
            AddAction(Bookmark, "first");
            AddAction(Bookmark, "again");
            // False means the list doesn't own what it holds, so the actions stay with the
            // bookmark.
            TObjectList Actions = new TObjectList(false);

            Manager.GetBookmarkActions("2.1_" + Bookmark.Id, Actions, out TBookmarkBase Found);

            Assert.Same(Bookmark, Found);
            // The bookmark has two actions of the same kind, yet only one entry is added to the
            // list.
            Assert.Equal(1, Actions.Count);
            Assert.Equal(2, Bookmark.ActionCount);
            // An unknown id sets Found to null and adds nothing.
            Manager.GetBookmarkActions("unknown", Actions, out Found);
            Assert.Null(Found);
            Assert.Equal(1, Actions.Count);
        }

        [Fact]
        public void BookmarksMarkedInTheDocumentAreNumberedAndListedByTheirNode()
        {
            TBookmarkManager Manager = new TBookmarkManager("P");
            IXMLNode Paragraph = NewRoot().AddChild("p");
            // Each start bookmark gets the next number after the prefix: P0, P1, P2.
            // SetEndBookmark adds an end mark of the same name right after P0's start.
            TBookmarkBase First = Manager.AddStartBookmark(Paragraph, "node1", null);
            First.SetEndBookmark(Paragraph);
            Manager.AddStartBookmark(Paragraph, "node2", null);
            Manager.AddStartBookmark(Paragraph, "NODE1", null);

            Assert.Equal("P0", Convert.ToString(Paragraph.GetChildNodes().GetNode(0).GetAttribute(TBookmarkBase.BOOKMARK_NAME_ATTR)));
            Assert.Equal(TBookmarkBase.BOOKMARK_END_ELEMENT, Paragraph.GetChildNodes().GetNode(1).GetNodeName());
            Assert.Equal("P0", Convert.ToString(Paragraph.GetChildNodes().GetNode(1).GetAttribute(TBookmarkBase.BOOKMARK_NAME_ATTR)));
            TStringList OfNode1 = new TStringList();
            Manager.GetBookmarksFromNodeBookmarkId("node1", OfNode1);
            // "NODE1" is listed with "node1", so the node id lookup ignores case.
            Assert.Equal("P0,P2", OfNode1.CommaText);

            Manager.Clear();
            Assert.Equal(0, Manager.Count);
            // Clear also restarts the numbering, so the next id is P0 again.
            Assert.Equal("P0", Manager.AddTableBookmark("node1", null).Id);
        }
    }
}
