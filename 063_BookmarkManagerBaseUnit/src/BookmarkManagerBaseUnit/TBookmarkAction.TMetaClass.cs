using System;

namespace BookmarkManagerBaseUnit
{
	public abstract partial class TBookmarkAction
	{
		/// <summary>
		/// The class reference of a bookmark action kind (class of TBookmarkAction): the actions factory keeps one per
		/// action id and creates the action through its virtual constructor.
		/// </summary>
		public class TMetaClass : Borland.Delphi.TMetaClass
		{
			public TMetaClass(RuntimeTypeHandle Handle) : base(Handle)
			{
			}

			public virtual object Create(string aId, TBookmarkBase aBookmark)
			{
				return Activator.CreateInstance(InstanceType, aId, aBookmark);
			}
		}
	}
}
