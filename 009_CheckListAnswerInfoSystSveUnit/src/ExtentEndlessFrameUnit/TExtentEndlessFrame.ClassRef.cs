/*
 * Nested metaclass tied to TExtentEndlessFrame by storing that type's runtime handle when its
 * constructor runs.
 */
namespace ExtentEndlessFrameUnit
{
    public partial class TExtentEndlessFrame
    {
        /// <summary>Class reference of TExtentEndlessFrame (the Self of its class methods).</summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTExtentEndlessFrame : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Instance is built once during type initialisation, so every caller shares the same
            /// reference object.
            /// </summary>
            public static readonly MetaTExtentEndlessFrame Instance = new MetaTExtentEndlessFrame();

            public MetaTExtentEndlessFrame()
            {
                FInstanceTypeHandle = typeof(TExtentEndlessFrame).TypeHandle;
            }
        }
    }
}
