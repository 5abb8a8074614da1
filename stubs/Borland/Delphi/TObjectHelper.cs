// Stand-in for Borland.Delphi's TObjectHelper: the TObject methods Delphi.NET adds to every class, done with reflection.
using System;
using System.Reflection;

namespace Borland.Delphi
{
    public static class TObjectHelper
    {
        public static void Free(object Self)
        {
            IDisposable D = Self as IDisposable;
            if (D != null)
                D.Dispose();
        }

        public static __na21253d601aa31a4612b438b ClassType(object Self)
        {
            return new __na21253d601aa31a4612b438b(Self.GetType().TypeHandle);
        }

        public static string ClassName(TClass Self)
        {
            return Self.InstanceType.Name;
        }

        public static bool ClassNameIs(TClass Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static __na21253d601aa31a4612b438b ClassParent(TClass Self)
        {
            Type Parent = Self.InstanceType.BaseType;
            return Parent == null ? null : new __na21253d601aa31a4612b438b(Parent.TypeHandle);
        }

        public static Type ClassInfo(TClass Self)
        {
            return Self.InstanceType;
        }

        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            return AClass != null && AClass.InstanceType.IsAssignableFrom(Self.InstanceType);
        }

        public static MemberInfo MethodAddress(TClass Self, string AName)
        {
            return Self.InstanceType.GetMethod(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
        }

        public static string MethodName(TClass Self, MemberInfo ACode)
        {
            return ACode == null ? "" : ACode.Name;
        }

        // Delphi lets a class method be called on an instance: Self is then the instance's class.
        public static string ClassName(object Self) { return ClassName(ClassType(Self)); }
        public static bool ClassNameIs(object Self, string Name) { return ClassNameIs(ClassType(Self), Name); }
        public static __na21253d601aa31a4612b438b ClassParent(object Self) { return ClassParent(ClassType(Self)); }
        public static Type ClassInfo(object Self) { return ClassInfo(ClassType(Self)); }
        public static bool InheritsFrom(object Self, TClass AClass) { return InheritsFrom(ClassType(Self), AClass); }
        public static MemberInfo MethodAddress(object Self, string AName) { return MethodAddress(ClassType(Self), AName); }
        public static string MethodName(object Self, MemberInfo ACode) { return MethodName(ClassType(Self), ACode); }

        public static object FieldAddress(object Self, string AName)
        {
            FieldInfo F = Self.GetType().GetField(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return F == null ? null : F.GetValue(Self);
        }

        /// <summary>
        /// This stub's Dispatch has an empty body, so no message handler runs and the message is
        /// left as it was; Delphi's TObject.Dispatch calls the class's message method for the
        /// message's ID, and falls back to DefaultHandler when the class has none.
        /// </summary>
        public static void Dispatch(object Self, ref object Message)
        {
        }
    }
}
