// Stand-in for TX Text Control's ImageInsertionMode values (the ones 065 names).
using System;

namespace TXTextControl
{
    [Flags]
    public enum ImageInsertionMode
    {
        NewSpan = 1,
        ProcessImage = 2,
        Lock = 4
    }
}
