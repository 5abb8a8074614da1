/*
 * Class-level metadata and factories for TCustomerKnowledgeDescriptionModel. Creating the
 * metaclass records the model's type handle and links it to the parent model's metaclass. The
 * static constructor stores one instance in bpf and then forces the model's static initialisation.
 * HardCodedFormId gives a fixed form id. The two factory overrides build a model either from a
 * TMvFormItemMd or from an XML element with a file version and mode.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Common;
using Borland.Delphi.Forms;
using Borland.Delphi.Graphics;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using Borland.Vcl;
using Microsoft.Win32;
using Cyvevia.Delphi.Common;
using MvModelUnit;
using MvNavigationTreeUnit;
namespace MvCompanyDescriptionUnit
{
	[Borland.Delphi.TUnitNameAttribute("MvCompanyDescriptionUnit")]
	public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TMetaCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel.ic
		{
			public TMetaCustomerKnowledgeDescriptionModel()
			{
				FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
				// FClassParent points at the metaclass held by TMvCompanyDescriptionModel.ic.bom,
				// which chains this class's metadata to its base model.
				FClassParent = TMvCompanyDescriptionModel.ic.bom;
			}


			static TMetaCustomerKnowledgeDescriptionModel()
			{
				bpf = new TCustomerKnowledgeDescriptionModel.TMetaCustomerKnowledgeDescriptionModel();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
			}


			/// <summary>
			/// The id is a literal, so it stays the same for every instance and file.
			/// </summary>
			public override string HardCodedFormId()
			{
				return "customer-knowledge";
			}


			public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
			{
				return new TCustomerKnowledgeDescriptionModel(ItemMd);
			}


			/// <summary>
			/// FileMode carries attributes that record TWriting as its default value; the method
			/// hands all three arguments to the model constructor unchanged.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion,
				[System.Runtime.InteropServices.In()]
				[System.Runtime.InteropServices.DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.TWriting)]
				TMd.__n61fe8b8c67aa6043a72eb7fa FileMode)
			{
				return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, FileMode);
			}
		}
	}
}
