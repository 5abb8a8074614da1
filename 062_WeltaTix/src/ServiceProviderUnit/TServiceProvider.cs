using System;
using System.Collections.Generic;

namespace ServiceProviderUnit
{
  /// <summary>
  /// (Built in AuditApp: the Delphi-side units ask it for the services.)
  /// The program-wide register of services the start hands in (App.OnStartup), one implementation per interface;
  /// a later registration of the same interface replaces the earlier one.
  /// </summary>
  public class TServiceProvider
  {
    private static TServiceProvider instance;
    private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

    public static TServiceProvider GetInstance()
    {
      if (instance == null)
        instance = new TServiceProvider();
      return instance;
    }

    public void RegisterServices<T>(T service)
    {
      services[typeof(T)] = service;
    }

    /// <summary>The implementation registered for the interface; default (nil) when none is.</summary>
    public T GetServices<T>()
    {
      object service;
      return services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
    }
  }
}
