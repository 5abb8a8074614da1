// Stand-in for Borland.Delphi's class reference (TClass): a metaclass object that knows the type it stands for.
using System;

namespace Borland.Delphi
{
    public class TClass
    {
        public RuntimeTypeHandle FInstanceTypeHandle;

        public TClass() { }

        public TClass(RuntimeTypeHandle Handle) { FInstanceTypeHandle = Handle; }

        public Type InstanceType
        {
            get { return Type.GetTypeFromHandle(FInstanceTypeHandle); }
        }
    }
}
