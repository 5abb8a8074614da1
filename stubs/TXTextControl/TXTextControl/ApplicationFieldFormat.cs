// Stand-in for TX Text Control's ApplicationFieldFormat values (the ones 065 names).
using System;

namespace TXTextControl
{
    [Flags]
    public enum ApplicationFieldFormat
    {
        MSWord = 1,
        Heiler = 2,
        MSWordTXFormFields = 4
    }
}
