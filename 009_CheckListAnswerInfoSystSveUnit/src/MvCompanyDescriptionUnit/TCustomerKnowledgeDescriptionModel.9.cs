/*
 * Describes the TCustomerKnowledgeDescriptionModel class to the model framework through a nested
 * metaclass that records the model's runtime type and parent metaclass, reports the fixed form id
 * "customer-knowledge", and builds new models from either a form item or an XML element with its
 * file version.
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

namespace MvCompanyDescriptionUnit
{
	[TUnitName("MvCompanyDescriptionUnit")]
	public class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaClass : TMvCompanyDescriptionModel.ht
		{
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
				// Links this metaclass to the parent's metaclass held in
				// TMvCompanyDescriptionModel.ht.bls.
				FClassParent = TMvCompanyDescriptionModel.ht.bls;
			}

			static MetaClass()
			{
				// One instance is created the first time this metaclass type initializes and is
				// kept in bnv; the model's own static constructor is then forced to run.
				bnv = new TCustomerKnowledgeDescriptionModel.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
			}

			public override string HardCodedFormId() => "customer-knowledge";
			public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TCustomerKnowledgeDescriptionModel(ItemMd);

			public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, TMd.__n61fe8b8c67aa6043a72eb7fa a = default(TMd.__n61fe8b8c67aa6043a72eb7fa)) => new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, a);
		}
	}
}
