// Stand-in for TX Text Control's InsertionMode values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum InsertionMode
    {
        Insert,
        Overwrite
    }
}
