/*
 * Gives TMvRoutineDescription_Model a nested metaclass that stores the model's type handle and
 * parent metaclass, reports the fixed form id "Routine", and acts as a factory that builds models
 * from a form item or from an XML element.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using Strings = Borland.Vcl.Strings;

namespace MvRoutineDescriptionUnit
{
	[TUnitName("MvRoutineDescriptionUnit")]
	public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaClass : TMvRoutineDescriptionModel.ke
		{
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
				// The parent link comes from the metaclass held in
				// TMvRoutineDescriptionModel.ke.bnz.
				FClassParent = TMvRoutineDescriptionModel.ke.bnz;
			}

			static MetaClass()
			{
				// The static constructor stores a single instance in bny and then runs the model
				// class's static constructor.
				bny = new TMvRoutineDescription_Model.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
			}

			public override string HardCodedFormId() => "Routine";
			public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TMvRoutineDescription_Model(ItemMd);

			/// <summary>
			/// The optional third argument defaults to the zero value of its type and is passed on
			/// unchanged with the element and file version.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, TMd.__n61fe8b8c67aa6043a72eb7fa a = default(TMd.__n61fe8b8c67aa6043a72eb7fa)) => new TMvRoutineDescription_Model(ModelElement, FileVersion, a);
		}
	}
}
