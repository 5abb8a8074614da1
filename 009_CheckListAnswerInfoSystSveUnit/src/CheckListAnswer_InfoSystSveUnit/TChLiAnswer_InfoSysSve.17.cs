/*
 * Declares a subclass of TChLiAnswer_InfoSysBase with a nested class jd that acts as its
 * descriptor. A single jd instance is built in the static constructor. It records the subclass's
 * type handle and parent value, and it creates new subclass objects when asked.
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


namespace CheckListAnswer_InfoSystSveUnit
{
	[Borland.Delphi.TUnitName("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		new public class jd : TChLiAnswer_InfoSysBase.jb
		{
			public jd() : base()
			{
				// Points this descriptor at the outer subclass, not at the base class.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
				FClassParent = TChLiAnswer_InfoSysBase.jb.btr;
			}
			static jd()
			{
				// The shared instance is placed in btt before the outer class's static
				// initialization is forced to run.
				TChLiAnswer_InfoSysSve.jd.btt = new TChLiAnswer_InfoSysSve.jd();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307()
			{
				// Each call returns a fresh object built by the parameterless constructor.
				return new TChLiAnswer_InfoSysSve();
			}
		}
	}
}
