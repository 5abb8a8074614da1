// Stand-in for TX Text Control's HorizontalAlignment values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
