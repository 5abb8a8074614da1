// Stand-in for TX Text Control's HeaderFooterFrameStyle values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum HeaderFooterFrameStyle
    {
        None,
        DashDotHighlight
    }
}
