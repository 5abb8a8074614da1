/*
 * The nested class jd describes TMvRoutineDescription_Model: it chains to the base routine model's
 * descriptor, reports the fixed form id "Routine" and builds new models. Its static constructor
 * stores one instance in bqt and then forces the model class's class constructor to run. Models
 * are created either from a form item or from an XML element together with a file version and an
 * edit mode.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using MvModelUnit;
using SieToAccountsManagerUnit;
using MvNavigationTreeUnit;
using SystemSupportUnit;
using Borland.Vcl;
using FastStringsUnit;

namespace MvRoutineDescriptionUnit {
public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
{
	#region Nested types

	[ComVisible(false), CLSCompliant(false)]
	public class jd : TMvRoutineDescriptionModel.je
	{
		/// <summary>
		/// FClassParent is set to bqu from TMvRoutineDescriptionModel.je, which matches the model's
		/// inheritance from TMvRoutineDescriptionModel.
		/// </summary>
		public jd() { FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle; FClassParent = TMvRoutineDescriptionModel.je.bqu; }
		static jd() { bqt = new TMvRoutineDescription_Model.jd(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle); }
		public override string HardCodedFormId()
		{
			string Result = default(string);


			Result = "Routine";

			return Result;
		} // HardCodedFormId

		public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
		{
			object Result = default(object);


			// TMvRoutineDescription_Model
			Result = new TMvRoutineDescription_Model(ItemMd);

			return Result;
		} // __n44d8890f883820620ec58307

		/// <summary>
		/// If the caller leaves out EditMode, it defaults to bEditable, and it is forwarded
		/// unchanged to the model constructor.
		/// </summary>
		public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.bEditable)] TMd.__n61fe8b8c67aa6043a72eb7fa EditMode)
		{
			object Result = default(object);


			// TMvRoutineDescription_Model
			Result = new TMvRoutineDescription_Model(ModelElement, FileVersion, EditMode);

			return Result;
		} // __n566f5a29dca06cb94da5635f
	} // jd

	#endregion


}; // TMvRoutineDescription_Model

} // MvRoutineDescriptionUnit
