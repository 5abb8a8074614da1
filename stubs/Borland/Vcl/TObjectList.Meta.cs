// Stand-in for the class reference of Borland.Vcl's TObjectList (Contnrs), the parent the units' list metaclasses name.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TObjectList
    {
        [CLSCompliant(false)]
        public class __nbc038c68219c841419d8eb42 : __na21253d601aa31a4612b438b
        {
            public static __nbc038c68219c841419d8eb42 __nb235c1e93c71e7796b98d39c = new __nbc038c68219c841419d8eb42();

            public __nbc038c68219c841419d8eb42()
            {
                FInstanceTypeHandle = typeof(TObjectList).TypeHandle;
            }
        }
    }
}
