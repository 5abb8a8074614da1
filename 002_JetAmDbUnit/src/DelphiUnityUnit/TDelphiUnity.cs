using System;
using Borland.Delphi;
using Unity;

namespace DelphiUnityUnit
{
  /// <summary>
  /// The Delphi units' one Unity container. The program's start registers the implementations of
  /// the units' interfaces; a unit resolves them and gets null for an interface nobody registered.
  /// </summary>
  [TUnitNameAttribute("DelphiUnityUnit")]
  public class TDelphiUnity
  {
    internal static TDelphiUnity FInstance;
    internal IUnityContainer FContainer;

    public TDelphiUnity()
    {
      FContainer = new UnityContainer();
    }

    public static TDelphiUnity GetInstance()
    {
      if (FInstance == null)
      {
        FInstance = new TDelphiUnity();
      }
      return FInstance;
    }

    public void RegisterType(Type aFrom, Type aTo)
    {
      FContainer.RegisterType(aFrom, aTo);
    }

    public void RegisterTypeAsSingelton(Type aType, object aInstance)
    {
      FContainer.RegisterInstance(aType, aInstance);
    }

    public object Resolve(Type aType)
    {
      if (!FContainer.IsRegistered(aType))
      {
        return null;
      }
      return FContainer.Resolve(aType);
    }

    static TDelphiUnity()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelphiUnityUnit.Units.DelphiUnityUnit).TypeHandle);
    }
  }
}
