/*
 * Defines a designer form and a class-property editor, each paired with a nested metaclass so the
 * VCL can create instances through a class reference rather than a direct constructor call. Each
 * metaclass records its instance type handle and its parent's class info, and its static
 * constructor stores one instance of itself in __Meta. Its Create overrides forward to the
 * matching outer constructors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Design.DesignIntf;
using Borland.Delphi;
using Borland.Vcl.Design;

namespace MvColumnsPropertyFormUnit
{
	[Borland.Delphi.TUnitNameAttribute("MvColumnsPropertyFormUnit")]
	public class TMvColumnsPropertyForm : TForm
	{
		public TMvColumnsPropertyForm(Component Owner) : base(Owner)
		{
		}

		/// <summary>
		/// Passes Dummy and BorderStyle unchanged to the TForm constructor.
		/// </summary>
		public TMvColumnsPropertyForm(Component AOwner, int Dummy, TFormBorderStyle BorderStyle) : base(AOwner, Dummy, BorderStyle)
		{
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTMvColumnsPropertyForm : TForm.MetaTForm
		{
			public MetaTMvColumnsPropertyForm()
			{
				FInstanceTypeHandle = typeof(TMvColumnsPropertyForm).TypeHandle;
				// Links to TForm's metaclass info so class-reference lookups see the form's
				// ancestry.
				FClassParent = TForm.MetaTForm.StaticClassInfo;
			}
			
			static MetaTMvColumnsPropertyForm()
			{
				__Meta = new TMvColumnsPropertyForm.MetaTMvColumnsPropertyForm();
				// Runs the form type's static initialization once the metaclass instance is in
				// place.
				RuntimeHelpers.RunClassConstructor(typeof(TMvColumnsPropertyForm).TypeHandle);
			}
			
			public override object Create(Component Owner)
			{
				object result = new TMvColumnsPropertyForm(Owner);
				return result;
			}
			
			/// <summary>
			/// With the default parameter values, callers may omit Dummy and BorderStyle, which
			/// then arrive as 0.
			/// </summary>
			public override object Create(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((TFormBorderStyle)0)] TFormBorderStyle BorderStyle)
			{
				object result = new TMvColumnsPropertyForm(AOwner, Dummy, BorderStyle);
				return result;
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("MvColumnsPropertyFormUnit")]
	public class TMvEndlessColumnsProperty : TClassProperty
	{
		public TMvEndlessColumnsProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new class MetaTMvEndlessColumnsProperty : TClassProperty.MetaTClassProperty
		{
			public MetaTMvEndlessColumnsProperty()
			{
				FInstanceTypeHandle = typeof(TMvEndlessColumnsProperty).TypeHandle;
				FClassParent = TClassProperty.MetaTClassProperty.StaticClassInfo;
			}
			
			static MetaTMvEndlessColumnsProperty()
			{
				__Meta = new TMvEndlessColumnsProperty.MetaTMvEndlessColumnsProperty();
				RuntimeHelpers.RunClassConstructor(typeof(TMvEndlessColumnsProperty).TypeHandle);
			}
			
			/// <summary>
			/// Builds the property editor from the designer and property count that the
			/// TClassProperty base constructor takes.
			/// </summary>
			public override object Create([In] IDesigner ADesigner, int APropCount)
			{
				object result = new TMvEndlessColumnsProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
}
