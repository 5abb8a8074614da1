/*
 * Print field for date and time values: it stores the address and layout values, and Play has the
 * report print the value with a TFormatDateTime format; the nested dp helper creates instances
 * from a shared object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace AlreVia
{
    [TUnitName("AlreVia")]
    public partial class TPrnDateTimeField : TPrnFieldObj
    {
        /// <summary>
        /// Only a TFormatDateTime is accepted as format, and the base constructor's eighth argument
        /// is fixed at -1.0 for this field type.
        /// </summary>
        public TPrnDateTimeField(AlreVia.TCyveviaReport aCyveviaReport,
                                    CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress,
                                    [Extended] double aXPos,
                                    string aFont,
                                    ReportTypesUnit.TTabAlignment aTabAlignment,
                                    FormatListUnit.TFormatDateTime aFormatData,
                                    bool aTreatAsLabel,
                                    CyveviaFrameUnit.TCyveviaFrame aFrame)
            : base(aCyveviaReport, aAddress, aXPos, aFont, aTabAlignment, aFormatData, aTreatAsLabel, -1.0, aFrame)
        {
        }
        /// <summary>
        /// Unlike the boolean and number fields, this calls DateTimeFieldPrint; the as cast yields
        /// null if FFormatData holds anything other than a TFormatDateTime.
        /// </summary>
        public override void Play(TCyveviaReport Page)
        {
            Page.DateTimeFieldPrint(FAddress, FXPos, FFont, FTabAlignment,
              FFormatData as FormatListUnit.TFormatDateTime,
              FTreatAsLabel, FFrame);
        }

        #region Nested type: dp

        [ComVisible(false), CLSCompliant(false)]
        public partial class dp : TPrnFieldObj.dg
        {
            public dp()
            {
                FInstanceTypeHandle = typeof(TPrnDateTimeField).TypeHandle;
                // dg.sd is the same parent used by the other TPrnFieldObj-derived helpers in this
                // program.
                FClassParent = dg.sd;
            }
            static dp()
            {
                // sl is set before the TPrnDateTimeField class constructor is forced to run.
                sl = new dp();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrnDateTimeField).TypeHandle);
            }
            /// <summary>
            /// Forwards all eight arguments, in order, to the TPrnDateTimeField constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TCyveviaReport aCyveviaReport,
                                CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress,
                                [Extended] double aXPos,
                                string aFont,
                                ReportTypesUnit.TTabAlignment aTabAlignment,
                                FormatListUnit.TFormatDateTime aFormatData,
                                bool aTreatAsLabel,
                                CyveviaFrameUnit.TCyveviaFrame aFrame)
            {
                return new TPrnDateTimeField(aCyveviaReport, aAddress, aXPos, aFont, aTabAlignment, aFormatData,
                              aTreatAsLabel, aFrame);
            }
        }
        #endregion
    }
}
