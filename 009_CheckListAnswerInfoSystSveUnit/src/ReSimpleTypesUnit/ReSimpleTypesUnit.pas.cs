using System;
using Borland.Delphi;

namespace ReSimpleTypesUnit
{
    [Borland.Delphi.TUnitName("ReSimpleTypesUnit")]
    public partial class TTemplateTypesHelper
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fc : __na21253d601aa31a4612b438b
        {
            
            public fc()
            {
                FInstanceTypeHandle = typeof(TTemplateTypesHelper).TypeHandle;
            }
            
            static fc()
            {
                brr = new fc();
                // brr is assigned before TTemplateTypesHelper's class constructor is forced here.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTemplateTypesHelper).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TTemplateTypesHelper();
            }
        }
    }
    
    [Borland.Delphi.TUnitName("ReSimpleTypesUnit")]
    public partial class TNumbersHelper
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fd : __na21253d601aa31a4612b438b
        {
            
            public fd()
            {
                FInstanceTypeHandle = typeof(TNumbersHelper).TypeHandle;
            }
            
            static fd()
            {
                brs = new fd();
                // brs is assigned before TNumbersHelper's class constructor is forced, so that
                // code sees it set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNumbersHelper).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TNumbersHelper();
            }
        }
    }
}
