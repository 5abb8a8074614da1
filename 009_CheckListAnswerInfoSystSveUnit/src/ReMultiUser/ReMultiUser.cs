/*
 * Supplies metaclasses for TAccessItem and TAccessManager. Each holds a shared Instance tied to
 * its class's type handle and has a Create that builds a new object of that class. TAccessItem's
 * Create passes the owning TAccessManager and the topic and user name and GUID strings straight to
 * the constructor; TAccessManager's takes no arguments.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;


namespace ReMultiUser {
using System.Runtime.CompilerServices;

public partial class TAccessItem : System.IDisposable {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class Metaclass : Borland.Delphi.__na21253d601aa31a4612b438b {
        public Metaclass() => FInstanceTypeHandle = typeof(ReMultiUser.TAccessItem).TypeHandle;
        static Metaclass() {
            Instance = new ReMultiUser.TAccessItem.Metaclass();
            // Instance is assigned before TAccessItem's class constructor runs, so it is already
            // set if that constructor reads it.
            RuntimeHelpers.RunClassConstructor(typeof(ReMultiUser.TAccessItem).TypeHandle);
        }
        public virtual object Create(ReMultiUser.TAccessManager AOwner, string ATopicName, string ATopicGuid, string AUserName, string AUserGuid) => new ReMultiUser.TAccessItem(AOwner, ATopicName, ATopicGuid, AUserName, AUserGuid);
    }
}
public partial class TAccessManager : System.IDisposable {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class Metaclass : Borland.Delphi.__na21253d601aa31a4612b438b {
        public Metaclass() => FInstanceTypeHandle = typeof(ReMultiUser.TAccessManager).TypeHandle;
        static Metaclass() {
            Instance = new ReMultiUser.TAccessManager.Metaclass();
            RuntimeHelpers.RunClassConstructor(typeof(ReMultiUser.TAccessManager).TypeHandle);
        }
        public virtual object Create() => new ReMultiUser.TAccessManager();
    }
}
} // ReMultiUser
