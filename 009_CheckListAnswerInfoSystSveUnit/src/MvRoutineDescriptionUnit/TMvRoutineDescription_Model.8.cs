/*
 * Metaclass for TMvRoutineDescription_Model, following the same pattern as its base
 * TMvRoutineDescriptionModel. The instance constructor stores the model's type handle and sets the
 * parent metaclass from TMvRoutineDescriptionModel.jd.bpk. The static constructor fills bpj with a
 * single metaclass instance, then runs the model's static constructor so the model is initialised.
 * The overrides return the fixed form id "Routine" and create new models from either a
 * TMvFormItemMd or an XML element.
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
using MvNavigationTreeUnit;
using Cyvevia.Model;
using MvModelUnit;
using Borland.VCL;
using System.Runtime.InteropServices;
namespace MvRoutineDescriptionUnit
{
	[Borland.Delphi.TUnitNameAttribute("MvRoutineDescriptionUnit")]
	public partial class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TMetaRoutineDescription_Model : TMvRoutineDescriptionModel.jd
		{
			public TMetaRoutineDescription_Model()
			{
				FInstanceTypeHandle = typeof(TMvRoutineDescription_Model).TypeHandle;
				FClassParent = TMvRoutineDescriptionModel.jd.bpk;
			}


			static TMetaRoutineDescription_Model()
			{
				// bpj is assigned before RunClassConstructor, so it is already set while the
				// model's static initialisation runs.
				bpj = new TMvRoutineDescription_Model.TMetaRoutineDescription_Model();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescription_Model).TypeHandle);
			}


			public override string HardCodedFormId()
			{
				return "Routine";
			}


			public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
			{
				return new TMvRoutineDescription_Model(ItemMd);
			}


			/// <summary>
			/// FileMode's attributes record TWriting as its default value; the other two arguments
			/// are passed through unchanged.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion,
				[In()]
				[System.Runtime.InteropServices.DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.TWriting)]
				TMd.__n61fe8b8c67aa6043a72eb7fa FileMode)
			{
				return new TMvRoutineDescription_Model(ModelElement, FileVersion, FileMode);
			}
		}
	}
}
