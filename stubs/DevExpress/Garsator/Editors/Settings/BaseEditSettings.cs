// Stand-in for the DevExpress type DevExpress.Garsator.Editors.Settings.BaseEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Editors.Settings {
    public abstract class BaseEditSettings : DependencyObject {
        public EditSettingsHorizontalAlignment HorizontalContentAlignment { get; set; }
    }
}
