// Stand-in for TX Text Control's WPF TextControl: holds the document state its callers set and read and raises its events; it lays out and renders nothing.
using System;
using System.Windows;
using System.Windows.Controls;

namespace TXTextControl.WPF
{
    public class TextControl : Control
    {
        public ButtonBar ButtonBar { get; set; }
        public RulerBar RulerBar { get; set; }
        public RulerBar VerticalRulerBar { get; set; }
        public StatusBar StatusBar { get; set; }

        public event EventHandler Changed;

        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
