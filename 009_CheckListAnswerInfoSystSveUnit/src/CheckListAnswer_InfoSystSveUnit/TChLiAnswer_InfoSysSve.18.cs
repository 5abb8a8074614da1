/*
 * Declares a checklist-answer class derived from TChLiAnswer_InfoSysBase, together with a nested
 * MetaClass that describes it at runtime. The MetaClass instance constructor links the metaclass
 * to this concrete type and to the base class's metaclass. Its static constructor stores one
 * metaclass instance in buk and then forces the outer class's static initialization. Its factory
 * method creates new instances.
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

namespace CheckListAnswer_InfoSystSveUnit
{
	/// <summary>
	/// The attribute records the unit name, which matches the namespace, so unit-based lookups
	/// resolve to this class.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		#region Type information
		/// <summary>
		/// Derives from the base answer's metaclass, so code that holds a base metaclass reference
		/// can also identify and create this subclass.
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
				// The instance type handle ties this metaclass to the type it creates. Setting
				// FClassParent to the base's bui makes the parent chain lead to the base
				// metaclass.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jc.bui;
			}

			/// <summary>
			/// Class constructor
			/// </summary>
			static MetaClass()
			{
				// buk is assigned before RunClassConstructor, so the outer class's static
				// initialization already sees this metaclass. RunClassConstructor does nothing if
				// that initialization has already run.
				buk = new TChLiAnswer_InfoSysSve.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
			}

			#region Constructors
			/// <summary>
			/// Builds a fresh instance through the parameterless constructor and returns it as
			/// object, so callers must cast it.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() => new TChLiAnswer_InfoSysSve();
			#endregion
		}
		#endregion
	}
}
