// Stand-in for Borland.Delphi's metaclass base (class-of-TObject); every unit's Meta classes derive from it.
using System;

namespace Borland.Delphi
{
    public class __na21253d601aa31a4612b438b : TMetaClass
    {
        public __na21253d601aa31a4612b438b() { }

        public __na21253d601aa31a4612b438b(RuntimeTypeHandle Handle) : base(Handle) { }
    }
}
