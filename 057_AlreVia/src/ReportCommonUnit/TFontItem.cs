/*
 * The nested helper aj records the TFontItem type handle and offers two factories, one with no
 * arguments and one taking the full font description, through one shared helper object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;
using Borland.Vcl;

namespace ReportCommonUnit
{
    [TUnitName("ReportCommonUnit")]
    public partial class TFontItem
    {
        #region Nested type: aj

        [ComVisible(false), CLSCompliant(false)]
        public partial class aj : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public aj()
            {
                FInstanceTypeHandle = typeof(TFontItem).TypeHandle;
            }
            static aj()
            {
                // pi holds the aj instance before the TFontItem class constructor is forced.
                pi = new aj();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFontItem).TypeHandle);
            }
            /// <summary>
            /// Builds a TFontItem through its parameterless constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TFontItem();
            }

            /// <summary>
            /// Color defaults to default(TColor) and DefaultFontRef to an empty string through
            /// default value attributes. All six values reach the TFontItem constructor unchanged.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string Id,
                                                              string Name,
                                                              int Size,
                                                              TFontStyles Style, 
                                                              [DefaultParameterValue(default(TColor))] TColor Color,
                                                              [DefaultParameterValue("")] string DefaultFontRef)
            {
                return new TFontItem(Id, Name, Size, Style, Color, DefaultFontRef);
            }
        }
        #endregion
    }
}
