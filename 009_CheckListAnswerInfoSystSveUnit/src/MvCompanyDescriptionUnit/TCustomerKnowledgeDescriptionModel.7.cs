/*
 * The nested class iz describes TCustomerKnowledgeDescriptionModel: it chains to its parent's
 * descriptor, reports a fixed form id and builds new models. Its static constructor stores one
 * instance in bqp and then runs the model class's own static initialisation. Callers can create a
 * model from a form item, or from an XML element together with a file version and an edit mode.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using MvModelUnit;
using MvNavigationTreeUnit;
using SystemSupportUnit;
using Borland.Vcl;
using FastStringsUnit;

namespace MvCompanyDescriptionUnit {
public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
{
	#region Nested types

	[ComVisible(false), CLSCompliant(false)]
	public class iz : TMvCompanyDescriptionModel.id
	{
		/// <summary>
		/// FClassParent is set to the base model's descriptor bpw, which matches the model's
		/// inheritance from TMvCompanyDescriptionModel.
		/// </summary>
		public iz() { FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle; FClassParent = TMvCompanyDescriptionModel.id.bpw; }
		static iz() { bqp = new TCustomerKnowledgeDescriptionModel.iz(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle); }
		public override string HardCodedFormId()
		{
			string Result = default(string);


			// The id is a fixed literal and does not depend on any instance state.
			Result = "customer-knowledge";

			return Result;
		} // HardCodedFormId

		public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
		{
			object Result = default(object);


			// TCustomerKnowledgeDescriptionModel
			Result = new TCustomerKnowledgeDescriptionModel(ItemMd);

			return Result;
		} // __n44d8890f883820620ec58307

		/// <summary>
		/// If the caller leaves out EditMode, it defaults to bEditable, and it is passed unchanged
		/// to the model constructor.
		/// </summary>
		public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue(TMd.__n61fe8b8c67aa6043a72eb7fa.bEditable)] TMd.__n61fe8b8c67aa6043a72eb7fa EditMode)
		{
			object Result = default(object);


			// TCustomerKnowledgeDescriptionModel
			Result = new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, EditMode);

			return Result;
		} // __n566f5a29dca06cb94da5635f
	} // iz

	#endregion


}; // TCustomerKnowledgeDescriptionModel

} // MvCompanyDescriptionUnit
