// Stand-in for TX Text Control's TableAddPosition values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum TableAddPosition
    {
        Before,
        After
    }
}
