// Stand-in for Borland.Vcl.Units.Controls: the VCL Controls unit's table from window handle to control.
using System.Collections;

namespace Borland.Vcl.Units
{
    public sealed class Controls
    {
        /// <summary>Window handle to control; Core.TPageControlMemoryFix finds it by name.</summary>
        static Hashtable ControlHash = new Hashtable();
    }
}
