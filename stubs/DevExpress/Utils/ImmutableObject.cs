// Stand-in for the DevExpress type DevExpress.Utils.ImmutableObject (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Utils {
    /// <summary>Base of objects whose state is set once in the constructor.</summary>
    public abstract class ImmutableObject {
    }
}
