/*
 * Supplies a metaclass object for TMvRoutineDescription_Model. Its factory methods create routine
 * models either from form item metadata or from an XML element read with a file version and an
 * upgrade style. The instance constructor records the model's type handle and sets its parent to
 * jj.bse. The static constructor stores one instance in bsd and then runs the model class's static
 * constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Controls;
using MvDialogsUnit;
using MvFrameModelUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvRoutineDescriptionUnit;

namespace MvRoutineDescriptionUnit
{
// ************ B E G I N   C L A S S   TMvRoutineDescription_Model ************
	[TUnitNameAttribute("MvRoutineDescriptionUnit")]
	public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
	{
		#region "nested classes declarations"
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaTMvRoutineDescription_Model : jj
		{
			public MetaTMvRoutineDescription_Model()
			{
				FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
				FClassParent = jj.bse;
			}
			static MetaTMvRoutineDescription_Model()
			{
				bsd = new MetaTMvRoutineDescription_Model();
				// This call runs only after bsd is set, so the model class's initialization can
				// already reach the metaclass.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
			}
			
			#region "MetaTMvRoutineDescription_Model() - virtuals"
			/// <summary>
			/// Returns the fixed form id "Routine" for this model kind, without depending on any
			/// model instance.
			/// </summary>
			public override string HardCodedFormId()
			=>  "Routine";
			
			public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
			=>  new TMvRoutineDescription_Model(ItemMd);
			
			/// <summary>
			/// The XML element, file version and upgrade style are passed to the model's
			/// constructor without change.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f
				(IXMLNode ModelElement, string FileVersion,
				[In, DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))] TMd.__n61fe8b8c67aa6043a72eb7fa aUpgradeStyle)
			=>  new TMvRoutineDescription_Model(ModelElement, FileVersion, aUpgradeStyle);
			#endregion "MetaTMvRoutineDescription_Model() - virtuals"
		}
		#endregion "nested classes declarations"
	}
// ************ E N D  C L A S S   TMvRoutineDescription_Model ************
}
