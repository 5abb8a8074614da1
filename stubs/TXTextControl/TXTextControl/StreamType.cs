// Stand-in for TX Text Control's StreamType values (the ones 065 names).
using System;

namespace TXTextControl
{
    [Flags]
    public enum StreamType
    {
        PlainAnsiText = 1,
        PlainText = 2,
        HTMLFormat = 4,
        RichTextFormat = 8,
        InternalFormat = 16,
        XMLFormat = 32,
        InternalUnicodeFormat = 64,
        AdobePDF = 128,
        WordprocessingML = 256,
        AdobePDFA = 512,
        SpreadsheetML = 1024,
        CascadingStyleSheet = 2048
    }
}
