/*
 * Supplies the metaclass for TMvRoutineDescription_Model. It sets the instance type handle and
 * parent metaclass and reports the fixed form id "Routine". It constructs routine models from a
 * navigation form item or from an XML element, file version and mode.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using MvModelUnit;


namespace MvRoutineDescriptionUnit
{
	[TUnitNameAttribute("MvRoutineDescriptionUnit")]
	public class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TMvRoutineDescription_ModelMeta : TMvRoutineDescriptionModel.kc
		{
			public TMvRoutineDescription_ModelMeta() : base()
			{
				FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
				FClassParent = TMvRoutineDescriptionModel.kc.bnv;
			}

			/// <summary>
			/// Assigns the single bnu instance first, then forces the model type's static
			/// constructor, so touching this metaclass also initializes the model class.
			/// </summary>
			static TMvRoutineDescription_ModelMeta()
			{
				bnu = new TMvRoutineDescription_Model.TMvRoutineDescription_ModelMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
			}

			public override string HardCodedFormId()
			{
				return "Routine";
			}

			public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			{
				return new TMvRoutineDescription_Model(ItemMd);
			}

			public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.Unknown)] TMd.__n61fe8b8c67aa6043a72eb7fa Mode)
			{ return new TMvRoutineDescription_Model(ModelElement, FileVersion, Mode); }
		}
	}
}
