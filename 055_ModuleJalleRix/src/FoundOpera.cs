using System.Linq;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame;
using ZALRIZA.AppBase.Model;

public class FoundOpera
{
	
	/// <summary>
	/// Maps the dynamic row onto a record linked to its parent; only InvDetail and SemiUnivalent parents
	/// are handled, others yield default(T). T must match the mapped type or the cast throws.
	/// </summary>
	public static T ConvertInvFound<T>(DbBase dbProject, AModel parent, FoundAdvConversionData fAvdc, dynamic Data)
	{
		// Team keys are joined with commas; with no conversion data Teams stays null.
		var teams = fAvdc == null ? null : string.Join(",", fAvdc.Teams.Select(m => m.Key));
		switch (parent)
		{
			case InvDetail inv:
				var i = dbProject.Map<InvFound>(Data) as InvFound;
				i.INV_Detail_ID = inv.ID;
				i.Teams = teams;
				return (T)(object)i;
			case SemiUnivalent semi:
				var s = dbProject.Map<SemFound>(Data) as SemFound;
				s.SEM_Semi_ID = semi.ID;
				s.Teams = teams;
				return (T)(object)s;
			default:
				return default(T);
		}
	}

	static SemFound _ConvertInvFound(DbProject dbProject, SemiUnivalent semi, dynamic Data)
	{
		var adv = dbProject.Map<SemFound>(Data);
		adv.SEM_Semi_ID = semi.ID;
		return adv;
	}

}
