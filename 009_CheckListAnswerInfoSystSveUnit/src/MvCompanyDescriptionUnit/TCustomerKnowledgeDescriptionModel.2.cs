/*
 * Supplies a metaclass object for TCustomerKnowledgeDescriptionModel, so callers can create models
 * without naming the type. One factory builds a model from form item metadata, and another builds
 * it from an XML element, a file version and an upgrade style. A static constructor creates the
 * metaclass instance, stores it in bry and then forces the model class's static initialization.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Controls;
using MvCompanyDescriptionUnit;
using MvDialogsUnit;
using MvFrameModelUnit;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
// ************ B E G I N   C L A S S   TCustomerKnowledgeDescriptionModel ************
	[TUnitNameAttribute("MvCompanyDescriptionUnit")]
	public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
	{
		#region "nested classes declarations"
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaTCustomerKnowledgeDescriptionModel : ii
		{
			public MetaTCustomerKnowledgeDescriptionModel()
			{
				FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
				// The parent link is set to ii.brf, so this metaclass sits beneath that one.
				FClassParent = ii.brf;
			}
			static MetaTCustomerKnowledgeDescriptionModel()
			{
				bry = new MetaTCustomerKnowledgeDescriptionModel();
				// Because bry is assigned first, the model's static constructor already finds the
				// metaclass in place when it runs here.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
			}
			
			#region "MetaTCustomerKnowledgeDescriptionModel() - virtuals"
			public override string HardCodedFormId()
			=>  "customer-knowledge";
			
			public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
			=>  new TCustomerKnowledgeDescriptionModel(ItemMd);
			
			/// <summary>
			/// When aUpgradeStyle is omitted, the default value of its type is passed to the model
			/// constructor.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f
				(IXMLNode ModelElement, string FileVersion,
				[In, DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))] TMd.__n61fe8b8c67aa6043a72eb7fa aUpgradeStyle)
			=>  new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, aUpgradeStyle);
			#endregion "MetaTCustomerKnowledgeDescriptionModel() - virtuals"
		}
		#endregion "nested classes declarations"
	}
// ************ E N D  C L A S S   TCustomerKnowledgeDescriptionModel ************
}
