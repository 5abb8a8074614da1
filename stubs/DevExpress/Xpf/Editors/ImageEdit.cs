// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ImageEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>An image editor; the edit value is the image.</summary>
    public class ImageEdit : BaseEdit {
        /// <summary>The image shown (the edit value).</summary>
        public System.Windows.Media.ImageSource Source { get { return EditValue as System.Windows.Media.ImageSource; } set { EditValue = value; } }
        /// <summary>Whether the editor shows its menu (load, save, clear).</summary>
        public bool ShowMenu { get; set; } = true;
        public EditMode EditMode { get; set; }
        public bool ShowBorder { get; set; } = true;
    }
}
