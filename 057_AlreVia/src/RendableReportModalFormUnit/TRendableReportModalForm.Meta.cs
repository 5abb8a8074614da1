/*
 * Supplies the form's class reference, whose shared Instance records the form's runtime type
 * handle, and a class-method Execute that takes that reference as Self.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RendableReportModalFormUnit
{
    public partial class TRendableReportModalForm
    {
        /// <summary>The form's class reference (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class TMeta : TForm.MetaTForm
        {
            public static readonly TMeta Instance = new TMeta();

            public TMeta()
            {
                FInstanceTypeHandle = typeof(TRendableReportModalForm).TypeHandle;
            }
        }

        /// <summary>
        /// Self is not used; the call goes straight to the Execute overload that takes only the
        /// model and the options.
        /// </summary>
        public static void Execute(TMeta Self, RendableReportDataModelUnit.TRendableReportDataModel RendableReportModel, RendableReportDataViewUnit.TRendableReportDataView.TOptions aOptions)
        {
            Execute(RendableReportModel, aOptions);
        }
    }
}
