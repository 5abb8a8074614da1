// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Native.CommonUtils.
using System.ComponentModel;
using System.Windows;
namespace DevExpress.Xpf.Charts.Native {
    public static class CommonUtils {
        public static void SubscribePropertyChangedWeakEvent(INotifyPropertyChanged oldSource, INotifyPropertyChanged newSource, IWeakEventListener listener) {
            if (oldSource != null)
                PropertyChangedEventManager.RemoveListener(oldSource, listener, string.Empty);
            if (newSource != null)
                PropertyChangedEventManager.AddListener(newSource, listener, string.Empty);
        }
    }
}
