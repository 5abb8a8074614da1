/*
 * Defines an exception type for the text import unit that offers Delphi-style construction and
 * class-inspection members as well as the three usual .NET exception constructors. Each static
 * member takes a MetaClass Self and passes it unchanged to ExceptionHelper or TObjectHelper. Each
 * instance member passes the exception itself to TObjectHelper. A static constructor makes sure
 * the unit's class initializer has run before any of these members is used.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace TextImportFormUnit
{
	[TUnitName("TextImportFormUnit")]
	public partial class ETextImportException : Exception
	{
		/// <summary>
		/// Runs the class constructor of TextImportFormUnit.Units.TextImportFormUnit before this
		/// type is first used, so the unit's static state is set up when an exception is built or
		/// inspected; RunClassConstructor does nothing if that constructor has already run.
		/// </summary>
		static ETextImportException()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TextImportFormUnit.Units.TextImportFormUnit).TypeHandle);
		}

		/// <summary>
		/// The factory methods return Exception rather than ETextImportException, so the kind of
		/// object created depends on what ExceptionHelper does with Self.
		/// </summary>
		[TMethod(0x04)]
		public static Exception CreateFmt(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		[TMethod(0x04)]
		public static Exception CreateHelp(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}

		[TMethod(0x04)]
		public static Exception CreateFmtHelp(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}

		[TMethod(0x04)]
		public static Exception CreateRes(MetaClass Self, [System.Runtime.InteropServices.In] string Msg)
		{
			return ExceptionHelper.CreateRes(Self, Msg);
		}

		[TMethod(0x04)]
		public static Exception CreateResFmt(MetaClass Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params object[] Args)
		{
			return ExceptionHelper.CreateResFmt(Self, Msg, Args);
		}

		/// <summary>
		/// From here on, the static members forward Self and the instance members forward this to
		/// TObjectHelper, and its results are returned as they are.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(0x04)]
		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(0x04)]
		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(0x04)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(0x04)]
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(0x04)]
		public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(0x04)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(0x04)]
		public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// These constructors only call the matching System.Exception constructors, so message and
		/// inner exception behave as in any .NET exception.
		/// </summary>
		public ETextImportException()
		{
		}

		public ETextImportException(string message)
			: base(message)
		{
		}

		public ETextImportException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
