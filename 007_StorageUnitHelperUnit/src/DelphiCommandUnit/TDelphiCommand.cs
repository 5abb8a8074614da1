/*
 * Abstract base for System.Windows.Input.ICommand objects: CanExecute defaults to true and
 * subclasses supply Execute. CanExecuteChanged is held in FCanExecuteChanged through synchronized
 * accessors, which the event's add and remove also go through. The remaining members forward
 * Delphi-style object helpers to TObjectHelper.
 */
using System;
using System.Windows.Input;
using Borland.Delphi;
using System.Runtime.CompilerServices;

namespace DelphiCommandUnit
{
  [TUnitNameAttribute("DelphiCommandUnit")]
  public abstract partial class TDelphiCommand : ICommand
  {
    internal EventHandler FCanExecuteChanged;
    /// <summary>
    /// Returning true lets a command without its own check run for any parameter, including null.
    /// </summary>
    public virtual bool CanExecute(object parameter)
    {
      bool result = true;
      return result;
    }

    public abstract void Execute(object parameter);
  }

  public abstract partial class TDelphiCommand
  {

    /// <summary>
    /// Instance-level Synchronized locks on this object, so the getter, the setter and the add and
    /// remove accessors below serialize with one another.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public EventHandler get_CanExecuteChanged()
    {
      EventHandler result = FCanExecuteChanged;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_CanExecuteChanged(EventHandler Value)
    {
      FCanExecuteChanged = Value;
    }

    public event EventHandler CanExecuteChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        // add writes the given handler into FCanExecuteChanged and remove writes null, both
        // through set_CanExecuteChanged.
        set_CanExecuteChanged(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        set_CanExecuteChanged(null);
      }
    }
    /// <summary>
    /// These members pass this object, or the given class reference, straight to TObjectHelper and
    /// return its result unchanged.
    /// </summary>
    public new void Free()
    {
      TObjectHelper.Free(this);
    }
    public new TClass ClassType()
    {
      TClass result = TObjectHelper.ClassType(this);
      return result;
    }
    
    public static new string ClassName(TClass Self)
    {
      string result = TObjectHelper.ClassName(Self);
      return result;
    }
    
    public static new bool ClassNameIs(TClass Self, string Name)
    {
      bool result = TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }
    
    public static new TClass ClassParent(TClass Self)
    {
      TClass result = TObjectHelper.ClassParent(Self);
      return result;
    }
    
    public static new System.Type ClassInfo(TClass Self)
    {
      System.Type result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    
    public static new bool InheritsFrom(TClass Self, TClass AClass)
    {
      bool result = TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }
    
    public static new System.Reflection.MemberInfo MethodAddress(TClass Self, string AName)
    {
      System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
      return result;
    }
    
    public static new string MethodName(TClass Self, System.Reflection.MemberInfo ACode)
    {
      string result = TObjectHelper.MethodName(Self, ACode);
      return result;
    }
    public new object FieldAddress(string AName)
    {
      object result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }
    public new void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Runs the static constructor of DelphiCommandUnit.Units.DelphiCommandUnit before this type is
    /// first used, so unit-level initialization is already in place.
    /// </summary>
    static TDelphiCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelphiCommandUnit.Units.DelphiCommandUnit).TypeHandle);
    }
  }
}
