// Stand-in for Borland.Delphi's TMethod: a method pointer, carried as a .NET delegate.
using System;

namespace Borland.Delphi
{
    public struct TMethod
    {
        public Delegate Code;

        public TMethod(Delegate Code) { this.Code = Code; }

        public static implicit operator TMethod(Delegate D) { return new TMethod(D); }

        public object Invoke(params object[] Args)
        {
            return Code == null ? null : Code.DynamicInvoke(Args);
        }

        public override bool Equals(object obj)
        {
            return obj is TMethod && Equals(((TMethod)obj).Code, Code);
        }

        public override int GetHashCode()
        {
            return Code == null ? 0 : Code.GetHashCode();
        }
    }
}
