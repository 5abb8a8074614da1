using Borland.Delphi;
using Borland.Vcl;

namespace WordProcessorViewOptionsUnit
{
	/// <summary>
	/// How a word-processor model is shown: draft (watermarked), read-only, hidden (pages rendered without a window),
	/// with or without the do-not-compile check box, the toolbar and rulers, the document generator, the bookmark
	/// actions to hide, and the handlers of the view's events.
	/// </summary>
	[TUnitName("WordProcessorViewOptionsUnit")]
	public class TWordProcessorViewOptions
	{
		internal TCursorPosUpdated FOnCursorPosUpdated;
		internal TNotifyEvent FOnInitPage;
		internal TNotifyEvent FOnClosePage;

		public bool IsDraft;
		public bool ReadOnly;
		public bool Hidden;
		public bool ShowDoNotCompileOption;
		public bool ShowToolbarAndRulers;
		public bool ShowDGD;
		public THideBookmarkActions HideBookmarkActions;

		public TCursorPosUpdated get_OnCursorPosUpdated()
		{
			return FOnCursorPosUpdated;
		}

		public void set_OnCursorPosUpdated(TCursorPosUpdated Value)
		{
			FOnCursorPosUpdated = Value;
		}

		public TNotifyEvent get_OnInitPage()
		{
			return FOnInitPage;
		}

		public void set_OnInitPage(TNotifyEvent Value)
		{
			FOnInitPage = Value;
		}

		public TNotifyEvent get_OnClosePage()
		{
			return FOnClosePage;
		}

		public void set_OnClosePage(TNotifyEvent Value)
		{
			FOnClosePage = Value;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
