/*
 * An exception type that carries an Id string alongside its message, so a handler can tell which
 * item the failure concerns. The constructor takes both values. The static Create factories
 * forward to ExceptionHelper with a Self class reference and have no Id parameter, so nothing in
 * them sets Id, and they return their result typed as plain Exception.
 */
namespace XbrlElementUnit
{
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[TUnitName("XbrlElementUnit")]
public partial class EXbrlElementLoad : Exception
{
    #region Declarations
    /// <summary>
    /// Public and writable, so code that raises or handles the exception can set or change it after
    /// construction.
    /// </summary>
    public string Id;
    #endregion
    #region Constructors and destructors
    /// <summary>
    /// aMessage becomes the base Exception message, and aId is stored unchanged with no null or
    /// empty check.
    /// </summary>
    public EXbrlElementLoad(string aMessage, string aId) : base(aMessage)
    {
        Id = aId;
    }
    #endregion
    #region CreateException
    /// <summary>
    /// Forwards Msg and Args to ExceptionHelper.CreateFmt. Because Args is a params array, callers
    /// can list the arguments inline instead of building an array.
    /// </summary>
    [TMethod(4u)]
    public static Exception CreateFmt(EXbrlElementLoadClass Self, [In] string Msg, [In] params object[] Args)
    {
        Exception Result = ExceptionHelper.CreateFmt(Self, Msg, Args);
        return Result;
    }

    [TMethod(4u)]
    public static Exception CreateHelp(EXbrlElementLoadClass Self, [In] string Msg, int AHelpContext)
    {
        Exception Result = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        return Result;
    }

    /// <summary>
    /// Unlike CreateFmt, Args is not a params array here, so callers must pass an explicit object[]
    /// before the help context.
    /// </summary>
    [TMethod(4u)]
    public static Exception CreateFmtHelp(EXbrlElementLoadClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
    {
        Exception Result = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        return Result;
    }

    /// <summary>
    /// Id is not among the parameters of any factory, so setting it is left to the caller.
    /// </summary>
    [TMethod(4u)]
    public static Exception CreateRes(EXbrlElementLoadClass Self, [In] string Msg)
    {
        Exception Result = ExceptionHelper.CreateRes(Self, Msg);
        return Result;
    }

    [TMethod(4u)]
    public static Exception CreateResFmt(EXbrlElementLoadClass Self, [In] string Msg, [In] params object[] Args)
    {
        Exception Result = ExceptionHelper.CreateResFmt(Self, Msg, Args);
        return Result;
    }
    #endregion
    #region Calls to inherited methods
    /// <summary>
    /// Free and the members below forward to TObjectHelper, passing this instance or the given
    /// Self.
    /// </summary>
    public void Free()
    {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public __na21253d601aa31a4612b438b ClassType()
    {
        __na21253d601aa31a4612b438b Result = TObjectHelper.ClassType(this);
        return Result;
    }

    [TMethod(4u)]
    public static string ClassName(EXbrlElementLoadClass Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(EXbrlElementLoadClass Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(EXbrlElementLoadClass Self)
    {
        __na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethod(4u)]
    public static Type ClassInfo(EXbrlElementLoadClass Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(EXbrlElementLoadClass Self, __na21253d601aa31a4612b438b AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(EXbrlElementLoadClass Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethod(4u)]
    public static string MethodName(EXbrlElementLoadClass Self, MemberInfo ACode)
    {
        string Result = TObjectHelper.MethodName(Self, ACode);
        return Result;
    }

    public object FieldAddress([In] string AName)
    {
        object Result = TObjectHelper.FieldAddress(this, AName);
        return Result;
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }
    #endregion
    /// <summary>
    /// Forces the XbrlElementUnit unit class constructor to run before this exception type is first
    /// used.
    /// </summary>
    static EXbrlElementLoad()
    {
        RuntimeHelpers.RunClassConstructor(typeof(XbrlElementUnit.Units.XbrlElementUnit).TypeHandle);
    }

}
}
