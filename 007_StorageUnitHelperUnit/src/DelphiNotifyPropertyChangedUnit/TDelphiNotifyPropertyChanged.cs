/*
 * Base for objects that report property changes to two kinds of listeners: a handler held in
 * FPropertyChanged through the PropertyChanged event, and handlers registered with AddObserver on
 * an event observer that is created on demand. NotifyChanged calls the direct handler first and
 * then the observer, building a fresh PropertyChangedEventArgs for each. Dispose frees the
 * observer and marks the object disposed, and later calls do nothing. The remaining members
 * forward Delphi-style object helpers to TObjectHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;

namespace DelphiNotifyPropertyChangedUnit
{
  [TUnitNameAttribute("DelphiNotifyPropertyChangedUnit")]
  public partial class TDelphiNotifyPropertyChanged : INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Stays null until the first AddObserver call; only AddObserver creates one, always a
    /// TPropertyChangedEventObserver, and the casts in AddObserver and RemoveObserver rely on that.
    /// </summary>
    internal EventObserverUnit.TEventObserver FEventObserver;
    internal PropertyChangedEventHandler FPropertyChanged;
    /// <summary>
    /// Set by Dispose so that its cleanup runs only once.
    /// </summary>
    protected internal bool Disposed_ = false;

    protected internal void NotifyChanged(string PropertyName)
    {
      if (FPropertyChanged != null)
      {
        FPropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
      }
      if (FEventObserver != null)
      {
        // The observer receives the sender and the arguments packed into an object array, in the
        // same order as the delegate's parameters.
        FEventObserver.DoEvent(new object[] { this, new PropertyChangedEventArgs(PropertyName) });
      }
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // FreeAndNil takes its argument by reference as object, so the field is copied to a local
        // that is freed and nilled there, and the local is written back, leaving FEventObserver
        // null.
        object Dummy = FEventObserver;
        SysUtils.FreeAndNil(ref Dummy);
        FEventObserver = Dummy as EventObserverUnit.TEventObserver;
        Disposed_ = true;
      }
    }
  }

  public partial class TDelphiNotifyPropertyChanged
  {

    public void AddObserver(PropertyChangedEventHandler aMethod)
    {
      // The observer is allocated only when the first handler is added, so objects with no
      // observers carry none.
      if (FEventObserver == null)
      {
        FEventObserver = new TPropertyChangedEventObserver();
      }
      ((TPropertyChangedEventObserver)FEventObserver).Add(aMethod);
    }

    public void RemoveObserver(PropertyChangedEventHandler aMethod)
    {
      // Without an observer nothing was ever added, so there is nothing to remove.
      if (FEventObserver != null)
      {
        ((TPropertyChangedEventObserver)FEventObserver).Remove(aMethod);
      }
    }

    /// <summary>
    /// Instance-level Synchronized locks on this object for these accessors and for the event's add
    /// and remove.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public PropertyChangedEventHandler get_PropertyChanged()
    {
      PropertyChangedEventHandler result = FPropertyChanged;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_PropertyChanged(PropertyChangedEventHandler Value)
    {
      FPropertyChanged = Value;
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_PropertyChanged(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        set_PropertyChanged(null);
      }
    }


    /// <summary>
    /// Typed wrapper that narrows the base observer's Add_ and Remove_ to
    /// PropertyChangedEventHandler.
    /// </summary>
    private class TPropertyChangedEventObserver : EventObserverUnit.TEventObserver
    {
      public void Add(PropertyChangedEventHandler aMethod)
      {
        this.Add_(aMethod as Delegate);
      }

      public void Remove(PropertyChangedEventHandler aMethod)
      {
        this.Remove_(aMethod as Delegate);
      }
      static TPropertyChangedEventObserver()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelphiNotifyPropertyChangedUnit.Units.DelphiNotifyPropertyChangedUnit).TypeHandle);
      }
    }
    /// <summary>
    /// These members pass this object or the given type to TObjectHelper and return its result as
    /// is.
    /// </summary>
    public new void Free()
    {
      TObjectHelper.Free(this);
    }
    
    public new Type ClassType()
    {
      Type result = TObjectHelper.ClassType(this);
      return result;
    }
    
    public static new string ClassName(Type Self)
    {
      string result = TObjectHelper.ClassName(Self);
      return result;
    }
    
    public static new bool ClassNameIs(Type Self, string Name)
    {
      bool result = TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }
    
    public static new Type ClassParent(Type Self)
    {
      Type result = TObjectHelper.ClassParent(Self);
      return result;
    }
    
    public static new Type ClassInfo(Type Self)
    {
      Type result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    
    public static new bool InheritsFrom(Type Self, Type AClass)
    {
      bool result = TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }
    
    public static new System.Reflection.MemberInfo MethodAddress(Type Self, string AName)
    {
      System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
      return result;
    }
    
    public static new string MethodName(Type Self, System.Reflection.MemberInfo ACode)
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
    /// Runs the unit's Units class constructor so its static initialization is finished before this
    /// type is first used.
    /// </summary>
    static TDelphiNotifyPropertyChanged()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelphiNotifyPropertyChangedUnit.Units.DelphiNotifyPropertyChangedUnit).TypeHandle);
    }
  }
}
