/*
 * Hooks the Cyvevia address factory into address-plugin registration: a caller holding this object
 * through IRegisterAddressPlugin calls RegisterAddress, and that call goes straight to
 * TMvCyveviaAddressFactory.RegisterFactory. The other instance and class methods give the type
 * Delphi object services by forwarding each call to TObjectHelper. The static constructor ties the
 * type to its unit's initialization.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Design.DesignIntf;

using CyveviaAddressFactoryUnit;

using MvCyveviaAddressFactoryUnit.Units;

namespace MvCyveviaAddressFactoryUnit
{
    [TUnitName("MvCyveviaAddressFactoryUnit")]
    public partial class TMvCyveviaAddressPlugin: IRegisterAddressPlugin
    {
        /// <summary>
        /// Keeps no state and has no guard, so every call, including a repeated one, passes
        /// straight through to RegisterFactory.
        /// </summary>
        public void RegisterAddress()
        {
            TMvCyveviaAddressFactory.RegisterFactory();
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// These class-level helpers take the metaclass as an explicit Self argument instead of an
        /// instance, so they can be called without creating a plugin.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        public static TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
        	return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
        	TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Running the unit class's constructor here makes the unit's initialization happen before
        /// the plugin's static members or its first instance are used.
        /// </summary>
        static TMvCyveviaAddressPlugin()
        {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvCyveviaAddressFactoryUnit).TypeHandle);
        }

    }
}
