using System;
using System.Runtime.InteropServices;
using AuditReportSveDocumentUnit;
using Borland.Delphi;
using MvModelUnit;

namespace AuditReportSveFrameUnit
{
    /// <summary>
    /// The audit report's settings frame. Its view is in no part; the tree calls only its class method that reads the
    /// company form the frame's radio group keeps in the report's model.
    /// </summary>
    [TUnitName("AuditReportSveFrameUnit")]
    public partial class TAuditReportSveFrame
    {
        /// <summary>The company form chosen for the report (ctNone when none is, or the model has no choice).</summary>
        [TMethod(4u)]
        public static TRbCompanyType GetCompanyType(Meta Self, TMvAuditReportSveModel Model)
        {
            TIntMd CompanyType = Model == null ? null : Model.FindModel("company-type", false) as TIntMd;
            if (CompanyType == null || !Enum.IsDefined(typeof(TRbCompanyType), (byte)CompanyType.Value))
                return TRbCompanyType.ctNone;
            return (TRbCompanyType)CompanyType.Value;
        }

        [ComVisible(false), CLSCompliant(false)]
        public class Meta : __na21253d601aa31a4612b438b
        {
            public static readonly Meta Instance = new Meta();

            public Meta()
            {
                FInstanceTypeHandle = typeof(TAuditReportSveFrame).TypeHandle;
            }
        }
    }
}
