// Stand-in for TX Text Control's TrackedChangeType values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum TrackedChangeType
    {
        FormatChanged
    }
}
