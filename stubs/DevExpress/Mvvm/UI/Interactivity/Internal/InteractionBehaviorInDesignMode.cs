// Stand-in for the DevExpress type DevExpress.Mvvm.UI.Interactivity.Internal.InteractionBehaviorInDesignMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.Interactivity.Internal {
    public enum InteractionBehaviorInDesignMode { Default, AsWellAsNotInDesignMode }
}
