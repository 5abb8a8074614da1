using BookmarkManagerBaseUnit;

namespace BookmarkActionsFactoryUnit
{
	public partial class TBookmarkActionsFactory
	{
		internal partial class TItem
		{
			/// <summary>
			/// The class reference of the action kind registered under the item's id.
			/// </summary>
			internal TBookmarkAction.TMetaClass Action;
		}
	}
}
