/*
 * Declares metaclasses for TTemplateTypesHelper and TNumbersHelper in one pattern. The constructor
 * records the described class's type handle in FInstanceTypeHandle. The static constructor creates
 * Instance and then runs that class's own static initialisation. Create returns a new object from
 * the parameterless constructor.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using System.Runtime.InteropServices;

namespace ReSimpleTypesUnit {
using System.Runtime.CompilerServices;

public partial class TTemplateTypesHelper {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class Metaclass : Borland.Delphi.__na21253d601aa31a4612b438b {
        public Metaclass() => FInstanceTypeHandle = typeof(ReSimpleTypesUnit.TTemplateTypesHelper).TypeHandle;
        static Metaclass() {
            Instance = new ReSimpleTypesUnit.TTemplateTypesHelper.Metaclass();
            RuntimeHelpers.RunClassConstructor(typeof(ReSimpleTypesUnit.TTemplateTypesHelper).TypeHandle);
        }
        public virtual object Create() => new ReSimpleTypesUnit.TTemplateTypesHelper();
    }
}
public partial class TNumbersHelper {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class Metaclass : Borland.Delphi.__na21253d601aa31a4612b438b {
        public Metaclass() => FInstanceTypeHandle = typeof(ReSimpleTypesUnit.TNumbersHelper).TypeHandle;
        /// <summary>
        /// A static constructor runs once, on first use of the metaclass, so only one Instance is
        /// ever created.
        /// </summary>
        static Metaclass() {
            Instance = new ReSimpleTypesUnit.TNumbersHelper.Metaclass();
            RuntimeHelpers.RunClassConstructor(typeof(ReSimpleTypesUnit.TNumbersHelper).TypeHandle);
        }
        public virtual object Create() => new ReSimpleTypesUnit.TNumbersHelper();
    }
}
} // ReSimpleTypesUnit
