// Stand-in for TX Text Control's SectionDialogTab values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum SectionDialogTab
    {
        Size
    }
}
