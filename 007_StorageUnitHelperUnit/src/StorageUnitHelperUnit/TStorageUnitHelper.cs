/*
 * Static gateway to a process-wide IStorageUnitHelper that finds the app process and main form
 * view model for a storage unit, model manager or model, and finds storage units by ID. Init
 * installs the helper, and until then the FindAppProcess and FindAppProcessMainFormViewModel
 * overloads return null. An overload taking a model goes to its model manager, then to the
 * manager's storage unit, and ends in the storage unit overload. IsStudioApp checks that the
 * installed helper and the application's studio flag agree.
 */
using System;
using Borland.Delphi;
using CyveviaSystemTypes;
using DataModelTypes;
using IStorageUnitHelperUnit;

namespace StorageUnitHelperUnit
{
  [TUnitNameAttribute("StorageUnitHelperUnit")]
  public partial class TStorageUnitHelper
  {
    /// <summary>
    /// Shared by every caller in the process; Init replaces it, and passing null to Init makes the
    /// lookups return null again.
    /// </summary>
    internal static IStorageUnitHelper FStorageUnitHelper = null;

    public static IBaseAppProcessUnit.IBaseAppProcess FindAppProcess(PelviZo.TMEPStorageUnit StorageUnit)
    {
      IBaseAppProcessUnit.IBaseAppProcess result;
      if (FStorageUnitHelper != null)
      {
        result = FStorageUnitHelper.FindAppProcess(StorageUnit);
      } else
      {
        result = null;
      }
      return result;
    }

    public static IBaseAppProcessUnit.IBaseAppProcess FindAppProcess(IMEPModelManager ModelManager)
    {
      // GetStorageUnit's result is cast to TMEPStorageUnit, so an object of another type throws
      // InvalidCastException here, while null passes the cast and goes on to the lookup.
      IBaseAppProcessUnit.IBaseAppProcess result = FindAppProcess((PelviZo.TMEPStorageUnit)ModelManager.GetStorageUnit());
      return result;
    }

    public static IBaseAppProcessUnit.IBaseAppProcess FindAppProcess(IMEPModel Model)
    {
      // Chain: model to its model manager interface, then to that manager's storage unit, then to
      // the helper.
      IBaseAppProcessUnit.IBaseAppProcess result = FindAppProcess(Model.GetModelManagerInterface());
      return result;
    }

    public static object FindAppProcessMainFormViewModel(PelviZo.TMEPStorageUnit StorageUnit)
    {
      object result;
      if (FStorageUnitHelper != null)
      {
        result = FStorageUnitHelper.FindAppProcessMainFormViewModel(StorageUnit);
      } else
      {
        result = null;
      }
      return result;
    }

    public static object FindAppProcessMainFormViewModel(IMEPModelManager ModelManager)
    {
      object result = FindAppProcessMainFormViewModel((PelviZo.TMEPStorageUnit)ModelManager.GetStorageUnit());
      return result;
    }

    public static object FindAppProcessMainFormViewModel(IMEPModel Model)
    {
      object result = FindAppProcessMainFormViewModel(Model.GetModelManagerInterface());
      return result;
    }

    public static PelviZo.TMEPStorageUnit FindDelfStorageUnit(int RootId)
    {
      // These two call FStorageUnitHelper directly, so Init must have been called first.
      PelviZo.TMEPStorageUnit result = FStorageUnitHelper.FindDelfStorageUnit(RootId);
      return result;
    }

    public static PelviZo.TMEPStorageUnit FindStorageUnit(int StorageUnitId)
    {
      PelviZo.TMEPStorageUnit result = FStorageUnitHelper.FindStorageUnit(StorageUnitId);
      return result;
    }

    public static void Init(IStorageUnitHelper StorageUnitHelper)
    {
      FStorageUnitHelper = StorageUnitHelper;
    }

    public static bool IsStudioApp(TStorageUnitHelper Self)
    {
      // Throws when exactly one of the two holds: helper set but not a studio app, or studio app
      // but no helper. Example: helper set and IsStudioApp() true gives true ^ true = false, so no
      // throw, and the result is true; both unset also passes, and the result is false.
      if ((FStorageUnitHelper != null) ^ TMEPApplication.IsStudioApp())
      {
        throw new Exception("Inconsistent StudioApp. You must set TMEPApplication.IsStudioApp and call TStorageUnitHelper.Init(...)");
      }
      bool result = (FStorageUnitHelper != null) && TMEPApplication.IsStudioApp();
      return result;
    }
    /// <summary>
    /// These members pass this object or the given type to TObjectHelper and return its result
    /// unchanged.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    public Type ClassType()
    {
      Type result = TObjectHelper.ClassType(this);
      return result;
    }
    
    public static string ClassName(Type Self)
    {
      string result = TObjectHelper.ClassName(Self);
      return result;
    }
    
    public static bool ClassNameIs(Type Self, string Name)
    {
      bool result = TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }
    
    public static Type ClassParent(Type Self)
    {
      Type result = TObjectHelper.ClassParent(Self);
      return result;
    }
    
    public static Type ClassInfo(Type Self)
    {
      Type result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    
    public static bool InheritsFrom(Type Self, Type AClass)
    {
      bool result = TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }
    
    public static System.Reflection.MemberInfo MethodAddress(Type Self, string AName)
    {
      System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
      return result;
    }
    
    public static string MethodName(Type Self, System.Reflection.MemberInfo ACode)
    {
      string result = TObjectHelper.MethodName(Self, ACode);
      return result;
    }
    public object FieldAddress(string AName)
    {
      object result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Runs the unit class's static constructor before this type is first used, so unit-level setup
    /// is already done.
    /// </summary>
    static TStorageUnitHelper()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageUnitHelperUnit.Units.StorageUnitHelperUnit).TypeHandle);
    }
  }
}
