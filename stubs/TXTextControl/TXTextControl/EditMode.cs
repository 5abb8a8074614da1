// Stand-in for TX Text Control's EditMode values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum EditMode
    {
        Edit,
        ReadOnly
    }
}
