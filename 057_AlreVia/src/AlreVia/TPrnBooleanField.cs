/*
 * Print field for boolean values: it keeps the layout values given at construction and, when
 * played, has the report print the addressed value with a TFormatBoolean format; the nested dm
 * helper creates instances from a shared object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace AlreVia
{
    [TUnitName("AlreVia")]
    public partial class TPrnBooleanField : TPrnFieldObj
    {
        /// <summary>
        /// Accepts only a TFormatBoolean as format and fixes the base constructor's eighth argument
        /// at -1.0, so callers cannot supply that value for this field type.
        /// </summary>
        public TPrnBooleanField(TCyveviaReport aCyveviaReport,
                                CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress,
                                [Extended] double aXPos,
                                string aFont,
                                ReportTypesUnit.TTabAlignment aTabAlignment,
                                FormatListUnit.TFormatBoolean aFormatData,
                                bool aTreatAsLabel,
                                CyveviaFrameUnit.TCyveviaFrame aFrame)
            : base(aCyveviaReport, aAddress, aXPos, aFont, aTabAlignment, aFormatData, aTreatAsLabel, -1.0, aFrame)
        {
        }
        /// <summary>
        /// Printing is done by the report passed in as Page, using the values the base stored. The
        /// as cast turns FFormatData back into the TFormatBoolean given to the constructor and
        /// would yield null if anything else were stored there.
        /// </summary>
        public override void Play(TCyveviaReport Page)
        {
            Page.BooleanFieldAddrPrint(FAddress, FXPos, FFont, FTabAlignment,
              FFormatData as FormatListUnit.TFormatBoolean,
              FTreatAsLabel, FFrame);
        }

        #region Nested type: dm

        [ComVisible(false), CLSCompliant(false)]
        public partial class dm : TPrnFieldObj.dg
        {
            public dm()
            {
                FInstanceTypeHandle = typeof(TPrnBooleanField).TypeHandle;
                // The parent is dg.sd, in step with TPrnBooleanField deriving from TPrnFieldObj.
                FClassParent = dg.sd;
            }
            static dm()
            {
                // sj holds the single dm instance before the TPrnBooleanField class constructor is
                // forced to run.
                sj = new dm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrnBooleanField).TypeHandle);
            }
            /// <summary>
            /// Takes the same parameters as the public constructor and forwards them unchanged.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TCyveviaReport aCyveviaReport,
                                CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress,
                                [Extended] double aXPos,
                                string aFont,
                                ReportTypesUnit.TTabAlignment aTabAlignment,
                                FormatListUnit.TFormatBoolean aFormatData,
                                bool aTreatAsLabel,
                                CyveviaFrameUnit.TCyveviaFrame aFrame)
            {
                return new TPrnBooleanField(aCyveviaReport, aAddress, aXPos, aFont, aTabAlignment,
                                        aFormatData, aTreatAsLabel, aFrame);
            }
        }
        #endregion
    }
}
