using System.Runtime.InteropServices;
using Borland.Delphi;
using BookmarkManagerBaseUnit;

namespace BookmarkManagerUnit
{
	/// <summary>
	/// A bookmark of a word-processor document: the node of the document generator's stream (its edit section) it was
	/// made from, and the actions offered on it.
	/// </summary>
	[TUnitName("BookmarkManagerUnit")]
	public class TBookmark : TBookmarkBase
	{
		internal object FDgdStream;

		public TBookmark([In] string aId, [In] string aNodeBookmarkId, object aDgdStream) : base(aId, aNodeBookmarkId)
		{
			FDgdStream = aDgdStream;
		}

		/// <summary>
		/// The bookmark a bookmark element stands for, by its "id" attribute (as Write writes it); its actions are read
		/// with ReadActions.
		/// </summary>
		public TBookmark([In] Borland.Vcl.IXMLNode aBookmarkElement)
			: this(System.Convert.ToString(aBookmarkElement.GetAttribute("id")), "", null)
		{
		}

		/// <summary>
		/// The stream of the document generator the bookmark's node lives in; the same stream is the same edit section.
		/// </summary>
		public object DgdStream
		{
			get { return FDgdStream; }
		}

		/// <summary>
		/// The node stands in the document generator's stream, which this program does not hold (its units are not in
		/// the tree): no node is found.
		/// </summary>
		public override bool GetNode(out object Node)
		{
			Node = null;
			return false;
		}
	}
}
