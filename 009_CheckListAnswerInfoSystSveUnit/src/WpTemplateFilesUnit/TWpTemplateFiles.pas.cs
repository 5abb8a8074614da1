/*
 * Nested class fg stands in for TWpTemplateFiles, which is IDisposable. It records the type
 * handle, keeps one fg in brv, and its factory method returns a new TWpTemplateFiles as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace WpTemplateFilesUnit
{
    [Borland.Delphi.TUnitName("WpTemplateFilesUnit")]
    public partial class TWpTemplateFiles : System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fg : __na21253d601aa31a4612b438b
        {
            
            public fg()
            {
                FInstanceTypeHandle = typeof(TWpTemplateFiles).TypeHandle;
            }
            
            static fg()
            {
                brv = new fg();
                // brv is assigned before TWpTemplateFiles's class constructor is forced, so that
                // code sees it set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWpTemplateFiles).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TWpTemplateFiles();
            }
        }
    }
}
