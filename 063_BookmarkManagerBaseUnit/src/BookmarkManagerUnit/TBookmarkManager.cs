using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using BookmarkManagerBaseUnit;

namespace BookmarkManagerUnit
{
	/// <summary>
	/// The bookmarks of a word-processor document. A bookmark is named by its id, or in a table by "row.col_id"
	/// ("Hrow.col_id" in a header row, see TBookmarkBase.BuildBookmarkId).
	/// </summary>
	[TUnitName("BookmarkManagerUnit")]
	public class TBookmarkManager : TBookmarkManagerBase
	{
		public TBookmarkManager([In] string aBookMarkIdPrefix = "") : base(aBookMarkIdPrefix)
		{
		}

		protected internal override TBookmarkBase CreateBookmark([In] string aBookmarkId, [In] string aNodeBookmarkId, object aDgdStream)
		{
			return new TBookmark(aBookmarkId, aNodeBookmarkId, aDgdStream);
		}

		/// <summary>
		/// The bookmark a document names, a table cell's name leading to the bookmark of its table.
		/// </summary>
		internal TBookmarkBase FindByName([In] string aBookmarkId)
		{
			TBookmarkBase Result = Find(aBookmarkId);
			string tableBookmarkId;
			if (Result == null && TBookmarkBase.IsTableBookmarkId(aBookmarkId, out tableBookmarkId))
				Result = Find(tableBookmarkId);
			return Result;
		}

		/// <summary>
		/// Adds the actions of the bookmark to the list, each once.
		/// </summary>
		public override void GetBookmarkActions([In] string aBookmarkId, TObjectList aList, out TBookmarkBase Bookmark)
		{
			Bookmark = FindByName(aBookmarkId);
			if (Bookmark != null)
			{
				for (int i = 0; i <= Bookmark.ActionCount - 1; i++)
					aList.Add(Bookmark[i]);
				TBookmarkAction.RemoveDuplicates(aList);
			}
		}

		public override bool IsBookmarkInSameNode([In] string aBookmarkId1, [In] string aBookmarkId2)
		{
			TBookmarkBase bookmark1 = FindByName(aBookmarkId1);
			TBookmarkBase bookmark2 = FindByName(aBookmarkId2);
			return bookmark1 != null && bookmark2 != null
				&& SysUtils.CompareText(bookmark1.NodeBookmarkId, bookmark2.NodeBookmarkId) == 0;
		}

		public override bool IsBookmarkInSameEditSection([In] string aBookmarkId1, [In] string aBookmarkId2)
		{
			TBookmark bookmark1 = FindByName(aBookmarkId1) as TBookmark;
			TBookmark bookmark2 = FindByName(aBookmarkId2) as TBookmark;
			return bookmark1 != null && bookmark2 != null && bookmark1.DgdStream == bookmark2.DgdStream;
		}

		/// <summary>
		/// No page-margins action kind stands in this program (the actions come with the document generator's units):
		/// none is made.
		/// </summary>
		public override TBookmarkAction CreateSetPageMarginsAction([In] string aBookmarkId)
		{
			return null;
		}
	}
}
