/*
 * Holds three public data fields and gives the class Delphi TObject-style members, each of which
 * forwards to TObjectHelper. Loading the class first runs the class constructor of the
 * DelfFormConnectionsUnit unit class.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfFormConnectionsUnit
{
	[TUnitName("DelfFormConnectionsUnit")]
	public partial class TFieldConnection
	{
		/// <summary>
		/// These three fields have no initializers, so they start at 0, 0 and null; nothing in this
		/// class reads or writes them.
		/// </summary>
		public int ValueAttribute;
		public int AcceptedFormsAttributes;
		public string ConnectedForms;
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level members take Self as a parameter and cast it before forwarding. Instance
		/// members such as Free and FieldAddress pass this instead.
		/// </summary>
		[TMethod(4u)]
		static public string ClassName(ez Self)
		{
			return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)(Self));
		}

		[TMethod(4u)]
		static public bool ClassNameIs(ez Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)(Self), Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		static public __na21253d601aa31a4612b438b ClassParent(ez Self)
		{
			return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)(Self));
		}

		[TMethod(4u)]
		static public Type ClassInfo(ez Self)
		{
			return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)(Self));
		}

		[TMethod(4u)]
		static public bool InheritsFrom(ez Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)(Self), AClass);
		}

		[TMethod(4u)]
		static public System.Reflection.MemberInfo MethodAddress(ez Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)(Self), AName);
		}

		[TMethod(4u)]
		static public string MethodName(ez Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)(Self), ACode);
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
		/// Forcing the unit's class constructor to run here ensures the unit is initialized before
		/// any TFieldConnection is used.
		/// </summary>
		static TFieldConnection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DelfFormConnectionsUnit.Units.DelfFormConnectionsUnit).TypeHandle);
		}

		public TFieldConnection()
		{
		}
	}
}
