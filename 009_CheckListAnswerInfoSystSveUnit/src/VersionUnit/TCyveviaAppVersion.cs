using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;


namespace VersionUnit {
using System.Runtime.CompilerServices;

public partial class TCyveviaAppVersion {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class Metaclass : Borland.Delphi.__na21253d601aa31a4612b438b {
        public Metaclass() => FInstanceTypeHandle = typeof(VersionUnit.TCyveviaAppVersion).TypeHandle;
        /// <summary>
        /// The static constructor publishes the shared Instance and then forces the class
        /// constructor of TCyveviaAppVersion to run, so its static state is ready before any metaclass
        /// use.
        /// </summary>
        static Metaclass() {
            Instance = new VersionUnit.TCyveviaAppVersion.Metaclass();
            RuntimeHelpers.RunClassConstructor(typeof(VersionUnit.TCyveviaAppVersion).TypeHandle);
        }
        public virtual object Create() => new VersionUnit.TCyveviaAppVersion();
        
        /// <summary>
        /// Builds a version from an internal and a visual string, passed through unchanged.
        /// </summary>
        public virtual object Create(string Internal, string Visual) => new VersionUnit.TCyveviaAppVersion(Internal, Visual);
    }
}
} // VersionUnit
