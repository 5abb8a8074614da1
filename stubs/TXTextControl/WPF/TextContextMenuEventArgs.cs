// Stand-in for TX Text Control's WPF TextContextMenuEventArgs: the context menu about to open over the text.
using System;
using System.Windows.Controls;

namespace TXTextControl.WPF
{
    public class TextContextMenuEventArgs : EventArgs
    {
        internal TextContextMenuEventArgs(ContextMenu TextContextMenu)
        {
            this.TextContextMenu = TextContextMenu;
        }

        public ContextMenu TextContextMenu { get; }
    }
}
