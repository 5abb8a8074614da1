// Stand-in for Borland.Delphi's TMetaClass (the class-of-TObject type as the units name it); the metaclass base derives from it.
using System;

namespace Borland.Delphi
{
    public class TMetaClass : TClass
    {
        public TMetaClass() { }

        public TMetaClass(RuntimeTypeHandle Handle) : base(Handle) { }
    }
}
