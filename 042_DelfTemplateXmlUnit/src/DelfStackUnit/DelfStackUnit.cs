/*
 * Records form operations as deferred commands. A caller builds one of four stack objects from a
 * package, root, form and instance, plus any extra numbers, and the constructor only stores them.
 * The caller later runs ExecuteCommand, for example after TCreateFormExternalFunction pushes the
 * object onto TDelfInterface's Stack. Each ExecuteCommand first checks that the package still
 * exists. If it does not, the command does nothing.
 */
using Borland.Delphi;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace DelfStackUnit
{
	/// <summary>
	/// Deferred request to create one form instance, passed to TDelfForms.CreateForm when executed.
	/// </summary>
	[TUnitName("DelfStackUnit")]
	public class TDelfCreateFormStackObject : DelfTypesUnit.TDelfStackObject
	{
		internal string FPackage;
		internal int FRoot;
		internal string FForm;
		internal int FInstance;
		public TDelfCreateFormStackObject(string Package, int Root, string Form, int Instance)
		{
			this.FPackage = Package;
			this.FRoot = Root;
			this.FForm = Form;
			this.FInstance = Instance;
			this.FPackage = Package;
		}
		
		/// <summary>
		/// The package is checked when the command runs, not when it is built, because it may have
		/// gone away in between; a missing package turns the command into a no-op.
		/// </summary>
		public override void ExecuteCommand()
		{
			if (Cyvevia.Engines.Delf.Api.EngineApi.PackageExists(this.FPackage))
				DelfFormsUnit.TDelfForms.CreateForm(this.FPackage, this.FRoot, this.FForm, this.FInstance);
		}
		/// <summary>
		/// Forces the Units.DelfStackUnit class constructor to run before this type is first used,
		/// so unit-level initialisation has already happened; each class in this unit does the
		/// same.
		/// </summary>
		static TDelfCreateFormStackObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfStackUnit).TypeHandle);
		}
	}

	/// <summary>
	/// Deferred request to change a form's instance number from FOldInstance to FNewInstance.
	/// </summary>
	[TUnitName("DelfStackUnit")]
	public class TDelfRenumberInstance : DelfTypesUnit.TDelfStackObject
	{
		internal string FPackage;
		internal int FRoot;
		internal string FForm;
		internal int FOldInstance;
		internal int FNewInstance;
		public TDelfRenumberInstance(string Package, int Root, string Form, int OldInstance, int NewInstance)
		{
			this.FPackage = Package;
			this.FRoot = Root;
			this.FForm = Form;
			this.FOldInstance = OldInstance;
			this.FNewInstance = NewInstance;
		}
		
		public override void ExecuteCommand()
		{
			if (Cyvevia.Engines.Delf.Api.EngineApi.PackageExists(this.FPackage))
				DelfFormsUnit.TDelfForms.RenumberInstance(this.FPackage, this.FRoot, this.FForm, this.FOldInstance, this.FNewInstance);
		}
		static TDelfRenumberInstance()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfStackUnit).TypeHandle);
		}
	}

	[TUnitName("DelfStackUnit")]
	public class TDelfDeleteFormStackObject : DelfTypesUnit.TDelfStackObject
	{
		internal string FPackage;
		internal int FRoot;
		internal string FForm;
		internal int FInstance;
		public TDelfDeleteFormStackObject(string Package, int Root, string Form, int Instance)
		{
			this.FPackage = Package;
			this.FRoot = Root;
			this.FForm = Form;
			this.FInstance = Instance;
			this.FPackage = Package;
		}
		
		/// <summary>
		/// An FInstance of -1 means every instance of the form; any other value deletes just that
		/// instance.
		/// </summary>
		public override void ExecuteCommand()
		{
			int LInstance;
			int HInstance;
			if (Cyvevia.Engines.Delf.Api.EngineApi.PackageExists(this.FPackage))
				if (this.FInstance == -1)
				{
					// Walks every number from MinInstance to MaxInstance and skips gaps through
					// FormExists; with instances 1, 2 and 4 it deletes 1, 2 and 4 and passes over
					// 3.
					LInstance = DelfFormsUnit.TDelfForms.MinInstance(this.FPackage, this.FRoot, this.FForm);
					HInstance = DelfFormsUnit.TDelfForms.MaxInstance(this.FPackage, this.FRoot, this.FForm);
					for (; LInstance <= HInstance; LInstance++)
					{
						if (DelfFormsUnit.TDelfForms.FormExists(this.FPackage, this.FRoot, this.FForm, LInstance))
							DelfFormsUnit.TDelfForms.DeleteForm(this.FPackage, this.FRoot, this.FForm, LInstance);
					}
				}
				else
					DelfFormsUnit.TDelfForms.DeleteForm(this.FPackage, this.FRoot, this.FForm, this.FInstance);
		}
		static TDelfDeleteFormStackObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfStackUnit).TypeHandle);
		}
	}

	
	[TUnitName("DelfStackUnit")]
	public class TDelfChangeCurrFieldObject : DelfTypesUnit.TDelfStackObject
	{
		internal string FPackage;
		internal int FRoot;
		internal string FForm;
		internal int FInstance;
		internal int FPage;
		internal int FFieldNo;
		internal int FRowNo;
		/// <summary>
		/// RowNo defaults to 0, which leaves only the field number in the packed value.
		/// </summary>
		public TDelfChangeCurrFieldObject(string Package, int Root, string Form, int Instance, int Page, int FieldNo, [Optional, DefaultParameterValue(0)] int RowNo)
		{
			this.FPackage = Package;	
			this.FRoot = Root;
			this.FForm = Form;
			this.FInstance = Instance;
			this.FPage = Page;
			this.FFieldNo = FieldNo;	
			this.FRowNo = RowNo;   
		}
		
		public override void ExecuteCommand()
		{
			DelfAddressUnit.IDelfAddress LAddress;
			if (Cyvevia.Engines.Delf.Api.EngineApi.PackageExists(this.FPackage))
			{
				// The address names the "CurrField" attribute with -1 in the field position; a
				// null address means nothing is written.
				LAddress = DelfAddressUnit.TDelfAddressFactory.New(this.FPackage, this.FRoot, this.FForm, this.FInstance, this.FPage, -1, "CurrField", false);
				if (LAddress != null)
					DelfAttributesUnit.TDelfAttributes.SetIntAttribute(LAddress, this.FFieldNo + (this.FRowNo << 16));
			}
		}
		static TDelfChangeCurrFieldObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfStackUnit).TypeHandle);
		}
	}
}
