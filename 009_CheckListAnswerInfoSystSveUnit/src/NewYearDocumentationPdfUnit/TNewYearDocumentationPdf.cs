/*
 * Meta class for TNewYearDocumentationPdf. It records the type handle, sets Instance before
 * forcing the static constructor, and offers a parameterless factory.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using CyveviaSystemTypes;
using StorageTypes;
#endregion

namespace NewYearDocumentationPdfUnit{
[Borland.Delphi.TUnitNameAttribute("NewYearDocumentationPdfUnit")]
public partial class TNewYearDocumentationPdf
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTNewYearDocumentationPdf : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// No parent link is set for this meta class.
        /// </summary>
        public MetaTNewYearDocumentationPdf ()	{ FInstanceTypeHandle = typeof(TNewYearDocumentationPdf).TypeHandle; }

		static MetaTNewYearDocumentationPdf()
		{
			// Instance first, so static initialization of TNewYearDocumentationPdf can read it.
			Instance = new TNewYearDocumentationPdf.MetaTNewYearDocumentationPdf();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNewYearDocumentationPdf).TypeHandle);
		}

		/// <summary>
		/// Returns a new TNewYearDocumentationPdf as object.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TNewYearDocumentationPdf();
		}
    }
}
}
