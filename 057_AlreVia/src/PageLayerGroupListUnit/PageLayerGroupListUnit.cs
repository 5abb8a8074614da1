/*
 * AddRef adds an id only when IndexOf does not already find it, so ids added this way are not
 * repeated. RemoveRef deletes the matching entry and does nothing when the id is absent.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
namespace PageLayerGroupListUnit
{
	[TUnitName("PageLayerGroupListUnit")]
	public class TPageLayerGroupRefList : TStringList
	{
		public void AddRef([In] string PageLayerGroupId)
		{
			if (IndexOf(PageLayerGroupId) < 0)
			{
				Add(PageLayerGroupId);
			}
		}
		public void RemoveRef([In] string PageLayerGroupId)
		{
			// IndexOf gives a negative index for a missing id, which is what the check below
			// relies on.
			var i = IndexOf(PageLayerGroupId);
			if (i >= 0)
			{
				Delete(i);
			}
		}
	}
}
namespace PageLayerGroupListUnit.Units
{
	public static class PageLayerGroupListUnit
	{
	}
}
