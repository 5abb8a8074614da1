using Borland.Vcl;

namespace ColorStyleUnit
{
    /// <summary>
    /// The colours the audit program's forms and frames are drawn in: the panels in the button face colour, a disabled
    /// cell in it too, a grid's cells white. (Written by issue15 for the frames it builds; ColorStyleUnit is issue19's.)
    /// </summary>
    [Borland.Delphi.TUnitName("ColorStyleUnit")]
    public class TColorStyle
    {
        /// <summary>Class reference of TColorStyle (the Self of its class methods).</summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTColorStyle : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly MetaTColorStyle Instance = new MetaTColorStyle();

            public MetaTColorStyle()
            {
                FInstanceTypeHandle = typeof(TColorStyle).TypeHandle;
            }
        }

        /// <summary>The class reference under the name the forms use for it.</summary>
        [System.CLSCompliant(false)]
        public class hk : MetaTColorStyle
        {
            public static readonly hk bqy = new hk();
        }

        public static TColor GetMainPanelColor(MetaTColorStyle Self)
        {
            return TColor.clBtnFace;
        }

        public static TColor GetTopPanelColor(MetaTColorStyle Self)
        {
            return TColor.clBtnFace;
        }

        public static TColor GetDisabledColor(MetaTColorStyle Self)
        {
            return TColor.clBtnFace;
        }

        /// <summary>Gives the grid its cells' colour.</summary>
        public static void InitEndless(MetaTColorStyle Self, MvEndlessControlUnit.TMvEndless Endless)
        {
            Endless.Color = TColor.clWhite;
        }
    }
}
