// Stand-in for Borland.Delphi's class reference (TClass): a metaclass object that knows the type it stands for.
using System;

namespace Borland.Delphi
{
    public class TClass
    {
        public RuntimeTypeHandle FInstanceTypeHandle;

        /// <summary>The class reference of the parent class, where the class names it.</summary>
        public TClass FClassParent;

        public TClass() { }

        public TClass(RuntimeTypeHandle Handle) { FInstanceTypeHandle = Handle; }

        /// <summary>The class reference of the type.</summary>
        public static TClass From(RuntimeTypeHandle Handle) { return Borland.Delphi.Units.System.GetMetaFromHandle(Handle); }

        public Type InstanceType
        {
            get { return Type.GetTypeFromHandle(FInstanceTypeHandle); }
        }

        // Delphi keeps one class reference per class: two references of the same class are equal.
        public override bool Equals(object Obj)
        {
            TClass Other = Obj as TClass;
            return Other != null && Other.FInstanceTypeHandle.Equals(FInstanceTypeHandle);
        }

        public override int GetHashCode()
        {
            return FInstanceTypeHandle.GetHashCode();
        }

        // Delphi.NET code hands class references and .NET types to each other freely (ClassType() into a Type, a Type into ClassName).
        public static implicit operator Type(TClass AClass)
        {
            return AClass == null ? null : AClass.InstanceType;
        }

        public static implicit operator TClass(Type AType)
        {
            return AType == null ? null : Borland.Delphi.Units.System.GetMetaFromHandle(AType.TypeHandle);
        }
    }
}
