/*
 * Provides the TXml metaclass: a shared Instance bound to TXml's type handle, whose Create builds
 * a new TXml with the parameterless constructor. Instance is set before TXml's class constructor
 * is forced to run.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;


namespace BasicXmlUnit {
using System.Runtime.CompilerServices;

public partial class TXml {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class Metaclass : Borland.Delphi.__na21253d601aa31a4612b438b {
        public Metaclass() => FInstanceTypeHandle = typeof(BasicXmlUnit.TXml).TypeHandle;
        static Metaclass() {
            Instance = new BasicXmlUnit.TXml.Metaclass();
            RuntimeHelpers.RunClassConstructor(typeof(BasicXmlUnit.TXml).TypeHandle);
        }
        public virtual object Create() => new BasicXmlUnit.TXml();
    }
}
} // BasicXmlUnit
