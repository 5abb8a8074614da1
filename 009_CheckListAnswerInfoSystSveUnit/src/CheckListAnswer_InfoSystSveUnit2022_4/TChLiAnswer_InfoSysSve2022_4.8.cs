/*
 * Declares a checklist-answer class derived from TChLiAnswer_InfoSysBase, with a nested MetaClass
 * that describes it at runtime. When constructed, the metaclass records this class's type handle
 * and names the base class's metaclass as its parent. The static constructor stores one metaclass
 * instance in buj, then runs the outer class's static initialization. A factory method returns new
 * instances of the class.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Types;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using Borland.VclRtl.DesignIntf;
using SolteLio;
using MvControls;
using VclControls;
using AccountMappingBaseUnit;
using AccountMappingSelectCheckListFrameBaseUnit;
using Accounts2XMLUnit;
using AmCollections;
using AnnualReportUnit;
using ApplGlobals;
using ApplicationConstants;
using AppModuleHelperClass;
using AppUnit;
using BalansrakningsTypUnit;
using CheckListAnswer_InfoSystBaseUnit;
using CheckListAnswer_InfoSystUnit;
using CheckListAnswerUnit;
using CheckListEditUnit;
using CheckListQuestion_InfoSystUnit;
using CheckListQuestionUnit;
using ChecklistUnit;
using CmpGlobals;
using CompanyUnit;
using DocumentGeneratorConstantsUnit;
using DocumentGeneratorRTFUnit;
using DocumentWizardUnit;
using DocumentWordprocessorUnit;
using EFormatUnit;
using ExtCtrls;
using GuidUtils;
using GuidUtils_Imp;
using GuidUtilsUnit;
using GuiItemPanelForm;
using InformationsystemClassUnit;
using InformationsystemNotificationBaseClassUnit;
using InformationsystemUnit;
using InformationsystemUnit2022;
using CYVEVIAConstants;
using NotificationClassUnit;
using OptionsUnit;
using OptionsUnitCallIO;
using Originalredovisning_InfoSystBaseUnit;
using Originalredovisning_InfoSystUnit;
using QryDefGlobalsBaseUnit;
using QryDefGlobalsUnit;
using RedovisningGlobals;
using ScrollBox1Unit;
using SysConst;
using UseNotificationsUnit_2012_2_9;
using WordprocessorInfoUnit;
using XMLValidationUnit;
using Xmlutil;

namespace CheckListAnswer_InfoSystSveUnit2022_4
{
	/// <summary>
	/// The unit-name attribute matches the namespace, which keeps this class apart from the
	/// similarly named class in the other unit.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit2022_4")]
	public class TChLiAnswer_InfoSysSve2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		#region Type information
		/// <summary>
		/// Inherits the base answer's metaclass, so this subclass can be reached and created
		/// through a base metaclass reference.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jc
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="MetaClass"/> class.
			/// </summary>
			public MetaClass()
			{
				// The type handle identifies the concrete class this metaclass produces. bui from
				// the base becomes the parent, linking this metaclass into the inheritance chain.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jc.bui;
			}

			/// <summary>
			/// Class constructor
			/// </summary>
			static MetaClass()
			{
				// buj is filled before the outer class's static initialization is forced, so that
				// initialization can already use it. A repeated RunClassConstructor call has no
				// further effect.
				buj = new TChLiAnswer_InfoSysSve2022_4.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle);
			}

			#region Constructors
			/// <summary>
			/// Returns a new instance from the parameterless constructor, typed as object, so the
			/// caller casts it to the needed type.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() => new TChLiAnswer_InfoSysSve2022_4();
			#endregion
		}
		#endregion
	}
}
