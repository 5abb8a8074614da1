using System;
using Borland.Delphi;
using Borland.Vcl;

namespace VersionUnit
{
    [Borland.Delphi.TUnitName("VersionUnit")]
    public partial class TCyveviaAppVersion
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ey : __na21253d601aa31a4612b438b
        {
            
            /// <summary>
            /// Records TCyveviaAppVersion as the type this instance describes.
            /// </summary>
            public ey()
            {
                FInstanceTypeHandle = typeof(TCyveviaAppVersion).TypeHandle;
            }
            
            /// <summary>
            /// brn is assigned before TCyveviaAppVersion's class constructor runs, so that code
            /// already sees it set.
            /// </summary>
            static ey()
            {
                brn = new ey();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCyveviaAppVersion).TypeHandle);
            }

            /// <summary>
            /// Overload without arguments; it creates a TCyveviaAppVersion using its default
            /// constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TCyveviaAppVersion();
            }
            
            /// <summary>
            /// Passes Internal and Visual straight to the matching TCyveviaAppVersion constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string Internal, string Visual)
            {
                return new TCyveviaAppVersion(Internal, Visual);
            }
        }
    }
}
