using Borland.Delphi;
using BookmarkManagerBaseUnit;
using BookmarkManagerUnit;
using CYVEVIAModelUnit;
using TorvaVio;
using WordProcessorModelManagerUnit;

namespace WordProcessorModelUnit
{
	/// <summary>
	/// A word-processor document of a storage unit: its identifier and title, the RTF file that holds the document
	/// (empty until the document is made), its bookmarks, its watermark, whether it is compiled from its template or
	/// edited by the user (DoNotCompile), and what the view tells of its changes.
	/// </summary>
	[TUnitName("WordProcessorModelUnit")]
	public partial class TWordProcessorModel : TMEPModel
	{
		internal int FIdentifier;
		internal string FTitle = "";
		internal string FRTFFileName = "";
		internal bool FDoNotCompile;
		internal bool FUserChanges;
		internal bool FAnythingChanged;
		internal short FNrOfPagesInDocument;
		internal readonly TBookmarkManager FBookmarkManager = new TBookmarkManager();
		internal readonly TWatermark FWatermark = new TWatermark();

		public TWordProcessorModel(TWordProcessorModelManager aModelManager, int aIdentifier) : base(aModelManager)
		{
			FIdentifier = aIdentifier;
		}

		public TMEPModelManager ModelManager
		{
			get { return FModelManager as TMEPModelManager; }
		}

		public int Identifier
		{
			get { return FIdentifier; }
		}

		public string Title
		{
			get { return FTitle; }
			set { FTitle = value; }
		}

		public string RTFFileName
		{
			get { return FRTFFileName; }
			set { FRTFFileName = value; }
		}

		/// <summary>
		/// True when the user edits the document itself, which then is no longer compiled from its template.
		/// </summary>
		public bool DoNotCompile
		{
			get { return FDoNotCompile; }
			set { FDoNotCompile = value; }
		}

		public bool UserChanges
		{
			get { return FUserChanges; }
			set { FUserChanges = value; }
		}

		public bool AnythingChanged
		{
			get { return FAnythingChanged; }
			set { FAnythingChanged = value; }
		}

		public short NrOfPagesInDocument
		{
			get { return FNrOfPagesInDocument; }
			set { FNrOfPagesInDocument = value; }
		}

		public TBookmarkManagerBase BookmarkManager
		{
			get { return FBookmarkManager; }
		}

		public TWatermark Watermark
		{
			get { return FWatermark; }
		}

		/// <summary>
		/// Makes the document anew from its template, unless the user edits it (the manager's settings decide, see
		/// TWordProcessorModelManagerSettings.DoOnGetDoNotCompile). The compiling itself is the host's, handed in through
		/// the settings' OnCompileDoc.
		/// </summary>
		public void CompileDoc()
		{
			TWordProcessorModelManager manager = ModelManager as TWordProcessorModelManager;
			if (manager == null || manager.Settings.DoOnGetDoNotCompile(this))
				return;
			manager.Settings.DoOnCompileDoc(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
