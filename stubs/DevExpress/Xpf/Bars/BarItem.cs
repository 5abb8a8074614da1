// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Core;
namespace DevExpress.Xpf.Bars {
    using System.Windows.Input;
    using System.Windows.Media;
    /// <summary>An item of a bar or menu: content, glyph and the command it runs when clicked.</summary>
    public class BarItem : FrameworkContentElement, IBarItem, IBarManagerControllerAction {
        /// <summary>
        /// IsVisible is a plain property in this stub, so a binding can't target it and changing it
        /// raises no change notice; in DevExpress it is a dependency property.
        /// </summary>
        public bool IsVisible { get; set; } = true;
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(BarItem), new PropertyMetadata(null));
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(BarItem), new PropertyMetadata(null));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(BarItem), new PropertyMetadata(null));
        public static readonly DependencyProperty GlyphProperty = DependencyProperty.Register("Glyph", typeof(ImageSource), typeof(BarItem), new PropertyMetadata(null));
        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }
        public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }
        public ImageSource Glyph { get { return (ImageSource)GetValue(GlyphProperty); } set { SetValue(GlyphProperty, value); } }
        public SuperTip SuperTip { get; set; }
        public BarItemAlignment Alignment { get; set; }
        public BarItemDisplayMode BarItemDisplayMode { get; set; }
        public event ItemClickEventHandler ItemClick;
        /// <summary>Raises ItemClick, then runs the command.</summary>
        public virtual void Execute(DependencyObject context) {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            if(Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }
}
