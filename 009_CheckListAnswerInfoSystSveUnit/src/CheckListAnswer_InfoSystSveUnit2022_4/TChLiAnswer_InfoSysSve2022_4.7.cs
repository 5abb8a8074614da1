/*
 * Declares the 2022_4 subclass of TChLiAnswer_InfoSysBase with a nested descriptor class jc. A
 * single jc instance is created once in the static constructor. It holds the subclass's type
 * handle and parent value, and it builds new TChLiAnswer_InfoSysSve2022_4 objects on request.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using CYVEVIAVarHelpers;
using System.Security;

using Borland.Data;
using Borland.Data.Provider;
using Borland.Data.Common;
using Borland.Vcl.Design.DesignIntf;
using Borland.Vcl.Design.DesignEditors;
using Borland.VclXml;
using CyveviaGui;
using CyveviaHtmlEditorXP;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using XmlConstantNamesUnit;
using AssetOrDebtRowAttributeUnit;
using XBRLRowAttributeUnit;
using UtfordringsUnit;
using DesignSafwkUnit;
using DSafWkBaseFrmUnit;
using BarSutUnit;
using FodVarHelper;
using CompleteAnnualReport_InfoSystDataModuleACSUnit;
using CheckListAnswer_InfoSystBaseUnit;


namespace CheckListAnswer_InfoSystSveUnit2022_4
{
	[Borland.Delphi.TUnitName("CheckListAnswer_InfoSystSveUnit2022_4")]
	public class TChLiAnswer_InfoSysSve2022_4 : TChLiAnswer_InfoSysBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		new public class jc : TChLiAnswer_InfoSysBase.jb
		{
			public jc() : base()
			{
				// Uses the 2022_4 type handle, so this descriptor is distinct from the one for the
				// unversioned subclass.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle;
				FClassParent = TChLiAnswer_InfoSysBase.jb.btr;
			}
			static jc()
			{
				// The shared instance goes into bts before the outer class's static initialization
				// is forced.
				TChLiAnswer_InfoSysSve2022_4.jc.bts = new TChLiAnswer_InfoSysSve2022_4.jc();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307()
			{
				// Returns a new instance on every call, with no caching.
				return new TChLiAnswer_InfoSysSve2022_4();
			}
		}
	}
}
