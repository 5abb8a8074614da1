/*
 * Wraps an optional text-validation delegate and adds object-level and class-level helpers that
 * forward to TObjectHelper. DoFunc calls Func when one is set and otherwise accepts the text.
 * Instance helpers pass this. Static helpers take a metaclass Self, cast it to the class-reference
 * type and forward it. The static constructor first runs the type initializer of
 * UiInput.Units.UiInput, so that unit is set up before TCallbackHelp is used.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using UiInput;

namespace UiInput {
  internal partial class TCallbackHelp {
    /// <summary>
    /// Stays null after construction; callers assign it to install a check.
    /// </summary>
    public TValidFunc Func;
    public bool DoFunc([In] string Text)
    {
      bool result;
      // A null Func means no check, so any Text, including an empty one, yields true.
      if (Func != null) result = Func(Text);
      else result = true;
      return result;
    }
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free((object)this);
    }
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType((object)this);
    }
    /// <summary>
    /// Each method with this attribute is called with a metaclass value rather than an instance,
    /// for example ClassName(meta) rather than obj.ClassName().
    /// </summary>
    [Borland.Delphi.TMethod(4u)]
    public static string ClassName(TCallbackHelp.MetaTCallbackHelp Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
    }
    [Borland.Delphi.TMethod(4u)]
    public static bool ClassNameIs(TCallbackHelp.MetaTCallbackHelp Self, [In] string Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
    }
    [Borland.Delphi.TMethod(4u)]
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TCallbackHelp.MetaTCallbackHelp Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
    }
    [Borland.Delphi.TMethod(4u)]
    public static Type ClassInfo(TCallbackHelp.MetaTCallbackHelp Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
    }
    [Borland.Delphi.TMethod(4u)]
    public static bool InheritsFrom(TCallbackHelp.MetaTCallbackHelp Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
    }
    [Borland.Delphi.TMethod(4u)]
    public static MemberInfo MethodAddress(TCallbackHelp.MetaTCallbackHelp Self, [In] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
    }
    [Borland.Delphi.TMethod(4u)]
    public static string MethodName(TCallbackHelp.MetaTCallbackHelp Self, MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
    }
    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress((object)this, AName);
    }
    public void Dispatch(ref object Message)
    {
      // Message is passed by reference, so the dispatcher can replace the caller's value.
      Borland.Delphi.TObjectHelper.Dispatch((object)this, ref Message);
    }
    public TCallbackHelp()
    {
    }
    static TCallbackHelp()
    {
      // RunClassConstructor runs that static constructor at most once, and calling it after it has
      // run does nothing.
      RuntimeHelpers.RunClassConstructor(typeof(UiInput.Units.UiInput).TypeHandle);
    }
  }
}
