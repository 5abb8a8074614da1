// Stand-in for TX Text Control's HeaderFooterType values (the ones 065 names).
using System;

namespace TXTextControl
{
    [Flags]
    public enum HeaderFooterType
    {
        Header = 1,
        FirstHeader = 2,
        Footer = 4,
        FirstFooter = 8,
        All = Header | FirstHeader | Footer | FirstFooter
    }
}
