/*
 * Declares TChLiAnswer_InfoSysSve2022_4 as another subclass of TChLiAnswer_InfoSysBase, with a
 * nested jb type built like jc. jb stores the 2022_4 type handle and the shared parent bto, keeps
 * a single jb in btp, and creates TChLiAnswer_InfoSysSve2022_4 instances on request.
 */
namespace CheckListAnswer_InfoSystSveUnit2022_4
{
	using System;
	using System.Windows.Forms;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Delphi.SysUtils;
	
	[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit2022_4")]
	public class TChLiAnswer_InfoSysSve2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class jb : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.ja
		{
			
			public jb()
			{
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle;
				// This is the same bto parent that jc uses, so both nested types hang off the
				// base's ja.
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.ja.bto;
			}
			
			static jb()
			{
				btp = new TChLiAnswer_InfoSysSve2022_4.jb();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307()
			{
				// Each call returns a fresh object from the parameterless constructor; nothing is
				// cached here.
				return new TChLiAnswer_InfoSysSve2022_4();
			}
		}
	}
}
