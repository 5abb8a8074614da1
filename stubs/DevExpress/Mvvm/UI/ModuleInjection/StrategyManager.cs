// Stand-in for the DevExpress type DevExpress.Mvvm.UI.ModuleInjection.StrategyManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.ModuleInjection {
    /// <summary>Maps a region host type to the injection strategy type that serves it.</summary>
    public class StrategyManager {
        public static StrategyManager Default { get; } = new StrategyManager();
        readonly Dictionary<Type, Type> strategies = new Dictionary<Type, Type>();
        public void RegisterStrategy<TTarget, TStrategy>() { strategies[typeof(TTarget)] = typeof(TStrategy); }
        public Type GetStrategyType(Type targetType) {
            for(var t = targetType; t != null; t = t.BaseType)
                if(strategies.TryGetValue(t, out var s)) return s;
            return null;
        }
    }
}
