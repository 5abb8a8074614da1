/*
 * Defines the metaclass for TCustomerKnowledgeDescriptionModel. It records the model's type handle
 * and parent metaclass and reports the fixed form id "customer-knowledge". It also builds new
 * models either from a navigation form item or from an XML element with a file version and mode.
 * Its static constructor stores one instance in bnr.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using MvModelUnit;


namespace MvCompanyDescriptionUnit
{
	[TUnitNameAttribute("MvCompanyDescriptionUnit")]
	public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TCustomerKnowledgeDescriptionModelMeta : TMvCompanyDescriptionModel.hr
		{
			public TCustomerKnowledgeDescriptionModelMeta() : base()
			{
				FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
				FClassParent = TMvCompanyDescriptionModel.hr.blo;
			}

			static TCustomerKnowledgeDescriptionModelMeta()
			{
				bnr = new TCustomerKnowledgeDescriptionModel.TCustomerKnowledgeDescriptionModelMeta();
				// Running the model type's class constructor right after bnr is assigned means the
				// model's static setup runs here rather than waiting for the model's first use.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
			}

			public override string HardCodedFormId()
			{
				return "customer-knowledge";
			}

			public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			{ return new TCustomerKnowledgeDescriptionModel(ItemMd); }

			public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.Unknown)] TMd.__n61fe8b8c67aa6043a72eb7fa Mode)
			{ return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, Mode); }
		}
	}
}
