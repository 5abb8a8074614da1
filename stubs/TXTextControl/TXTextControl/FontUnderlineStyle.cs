// Stand-in for TX Text Control's FontUnderlineStyle values (the ones 065 names).
using System;

namespace TXTextControl
{
    public enum FontUnderlineStyle
    {
        None,
        Single,
        Dash2,
        Dash,
        ThickWavy
    }
}
