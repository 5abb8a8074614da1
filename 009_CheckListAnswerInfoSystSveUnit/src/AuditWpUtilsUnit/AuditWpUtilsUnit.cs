/*
 * Meta classes for two classes in this unit: TReWordProcessorAttribute, which implements
 * IWordProcessorAttribute and IDisposable, and TWpUtils. Each stores its class's type handle and
 * fills Instance before forcing that class's static constructor. Each also has a parameterless
 * factory returning a new object.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CYVEVIAMessagesUnit.Interface;
#endregion

namespace AuditWpUtilsUnit{
[Borland.Delphi.TUnitNameAttribute("AuditWpUtilsUnit")]
public partial class TReWordProcessorAttribute : WordProcessorAttributes.IWordProcessorAttribute, System.IDisposable
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTReWordProcessorAttribute : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// Binds the meta class to TReWordProcessorAttribute, with no parent link.
        /// </summary>
        public MetaTReWordProcessorAttribute ()	{ FInstanceTypeHandle = typeof(TReWordProcessorAttribute).TypeHandle; }

		static MetaTReWordProcessorAttribute()
		{
			// Instance is set before the attribute class's static constructor is forced.
			Instance = new TReWordProcessorAttribute.MetaTReWordProcessorAttribute();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReWordProcessorAttribute).TypeHandle);
		}

		/// <summary>
		/// The new attribute object is IDisposable, so whoever receives it owns its disposal.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TReWordProcessorAttribute();
		}
    }
}

[Borland.Delphi.TUnitNameAttribute("AuditWpUtilsUnit")]
public partial class TWpUtils
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTWpUtils : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// Binds this meta class to TWpUtils.
        /// </summary>
        public MetaTWpUtils ()	{ FInstanceTypeHandle = typeof(TWpUtils).TypeHandle; }

		static MetaTWpUtils()
		{
			// Same order as above: Instance, then the static constructor.
			Instance = new TWpUtils.MetaTWpUtils();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWpUtils).TypeHandle);
		}

		/// <summary>
		/// Returns a new TWpUtils typed as object.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TWpUtils();
		}
    }
}
}
