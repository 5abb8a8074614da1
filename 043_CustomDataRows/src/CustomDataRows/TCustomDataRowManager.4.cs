/*
 * Declares an abstract row manager that derives from TRowManager, and a nested event observer
 * type. Each type is paired with a nested __Class object that works as a class reference. Its
 * constructor records the type handle and links to the parent's class object. Its static
 * constructor creates the single Instance and then forces the outer type's static initialization.
 * The observer's class object can create observers through NewInstance.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using EventObserverUnit;
using RowUnit;

namespace CustomDataRows
{
  [TUnitNameAttribute("CustomDataRows")]
  public abstract class TCustomDataRowManager : TRowManager
  {
    [CLSCompliant(false), ComVisible(false)]
    public new class __Class : RowUnit.TRowManager.__Class
    {
      public __Class()
      {
        // Links to the parent's single class object, so the class objects form a chain that
        // follows the inheritance from TRowManager.
        FInstanceTypeHandle = typeof(TCustomDataRowManager).TypeHandle;
        FClassParent = RowUnit.TRowManager.__Class.Instance;
      }
      
      static __Class()
      {
        Instance = new TCustomDataRowManager.__Class();
        // Runs only after Instance is assigned, so the outer type's static initialization sees a
        // ready class object.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDataRowManager).TypeHandle);
      }
      
      public virtual Object NewInstance()
      {
        Object Result = default(Object);
        return Result;
      }

      public virtual string GetRMKind()
      {
        string Result = default(string);
        return Result;
      }

    }

    internal class TCDREventObserver : TEventObserver
    {
      [CLSCompliant(false), ComVisible(false)]
      public new class __Class : EventObserverUnit.TEventObserver.__Class
      {
        public __Class()
        {
          // Same chaining for the observer, rooted at TEventObserver's class object.
          FInstanceTypeHandle = typeof(TCustomDataRowManager.TCDREventObserver).TypeHandle;
          FClassParent = EventObserverUnit.TEventObserver.__Class.Instance;
        }
        
        static __Class()
        {
          Instance = new TCustomDataRowManager.TCDREventObserver.__Class();
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDataRowManager.TCDREventObserver).TypeHandle);
        }
        
        public virtual Object NewInstance()
        {
          Object Result = default(Object);
          // Every call builds a separate observer, and the shared class object keeps no
          // per-instance state.
          Result = new TCDREventObserver();
          return Result;
        }

      }
      
    }
  }
}
