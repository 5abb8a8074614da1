using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace ColorStyleUnit
{
    /// <summary>
    /// The colours the audit forms' frames are drawn in: the main panel (the window colour), the
    /// top panel and what cannot be edited (the button face), and the endless grids in them.
    /// </summary>
    [TUnitName("ColorStyleUnit")]
    public class TColorStyle
    {
        /// <summary>The class reference of TColorStyle (the forms name it also as hk and hs).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTColorStyle : __na21253d601aa31a4612b438b
        {
            public static readonly MetaTColorStyle Instance = new MetaTColorStyle();

            public MetaTColorStyle()
            {
                FInstanceTypeHandle = typeof(TColorStyle).TypeHandle;
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class hk : MetaTColorStyle
        {
            public static readonly hk bqy = new hk();
        }

        [CLSCompliant(false), ComVisible(false)]
        public class hs : MetaTColorStyle
        {
            public static readonly hs buh = new hs();
        }

        /// <summary>The VCL's window colour (system colour 5).</summary>
        static readonly TColor clWindow = (TColor)unchecked((int)0xFF000005);

        public static TColor GetMainPanelColor(MetaTColorStyle Self)
        {
            return clWindow;
        }

        public static TColor GetTopPanelColor(MetaTColorStyle Self)
        {
            return TColor.clBtnFace;
        }

        public static TColor GetDisabledColor(MetaTColorStyle Self)
        {
            return TColor.clBtnFace;
        }

        /// <summary>Gives an endless grid the main panel's colour.</summary>
        public static void InitEndless(MetaTColorStyle Self, TControl AEndless)
        {
            AEndless.Color = GetMainPanelColor(Self);
        }
    }
}
