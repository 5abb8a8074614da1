/*
 * Print field for numeric values: it stores the address and layout values, and Play has the report
 * print the value with a TFormatFloat format; the nested dh helper creates instances from a shared
 * object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace AlreVia
{
    [TUnitName("AlreVia")]
    public partial class TPrnNumberField : TPrnFieldObj
    {
        /// <summary>
        /// Only a TFormatFloat is accepted as format, and the base constructor's eighth argument is
        /// fixed at -1.0.
        /// </summary>
        public TPrnNumberField(AlreVia.TCyveviaReport aCyveviaReport,
                                CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress,
                                [Extended] double aXPos,
                                string aFont,
                                ReportTypesUnit.TTabAlignment aTabAlignment,
                                FormatListUnit.TFormatFloat aFormatData,
                                bool aTreatAsLabel,
                                CyveviaFrameUnit.TCyveviaFrame aFrame)
            : base(aCyveviaReport, aAddress, aXPos, aFont, aTabAlignment, aFormatData, aTreatAsLabel, -1.0, aFrame)
        {
        }
        /// <summary>
        /// NumberFieldPrint receives FFormatData cast back to TFormatFloat; the as cast gives null
        /// for any other stored type.
        /// </summary>
        public override void Play(TCyveviaReport Page)
        {
            Page.NumberFieldPrint(FAddress, FXPos, FFont, FTabAlignment,
              FFormatData as FormatListUnit.TFormatFloat,
              FTreatAsLabel, FFrame);
        }

        #region Nested type: dh

        [ComVisible(false), CLSCompliant(false)]
        public partial class dh : TPrnFieldObj.dg
        {
            public dh()
            {
                FInstanceTypeHandle = typeof(TPrnNumberField).TypeHandle;
                // The parent is dg.sd, matching TPrnNumberField's base TPrnFieldObj.
                FClassParent = dg.sd;
            }
            static dh()
            {
                // se holds the dh instance before the TPrnNumberField class constructor is forced
                // to run.
                se = new dh();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrnNumberField).TypeHandle);
            }
            /// <summary>
            /// Forwards its arguments unchanged to the TPrnNumberField constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TCyveviaReport aCyveviaReport,
                                CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress,
                                [Extended] double aXPos,
                                string aFont,
                                ReportTypesUnit.TTabAlignment aTabAlignment,
                                FormatListUnit.TFormatFloat aFormatData,
                                bool aTreatAsLabel,
                                CyveviaFrameUnit.TCyveviaFrame aFrame)
            {
                return new TPrnNumberField(aCyveviaReport, aAddress, aXPos, aFont, aTabAlignment, aFormatData, aTreatAsLabel, aFrame);
            }
        }
        #endregion
    }
}
