// Stand-in for the DevExpress type DevExpress.Xpf.Editors.PopupBaseEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>An editor with a drop-down popup.</summary>
    public class PopupBaseEdit : ButtonEdit {
        public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(PopupBaseEdit),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => {
                var edit = (PopupBaseEdit)d;
                if((bool)e.NewValue) edit.RaisePopupOpened(); else edit.RaisePopupClosed(PopupCloseMode.Normal, edit.EditValue);
            }));
        public bool IsPopupOpen { get { return (bool)GetValue(IsPopupOpenProperty); } set { SetValue(IsPopupOpenProperty, value); } }
        public event RoutedEventHandler PopupOpened;
        public event RoutedEventHandler PopupClosed;
        protected virtual void RaisePopupOpened() { PopupOpened?.Invoke(this, new RoutedEventArgs()); }
        /// <summary>
        /// Handlers get plain RoutedEventArgs, so the close mode and value are dropped; the
        /// DevExpress PopupClosed passes ClosePopupEventArgs that carry both.
        /// </summary>
        protected virtual void RaisePopupClosed(PopupCloseMode mode, object value) { PopupClosed?.Invoke(this, new RoutedEventArgs()); }
    }
}
