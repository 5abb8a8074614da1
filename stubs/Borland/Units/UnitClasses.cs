// Stand-in for the Borland.Vcl.Units unit classes that unit initialisers name only to run their class constructors.
namespace Borland.Vcl.Units
{
    public sealed class Classes { }
    public sealed class Contnrs { }
    public sealed class IniFiles { }
    public sealed class XmlIntf { }
    public sealed class XmlDoc { }
    public sealed class Variants { }
    public sealed class ComCtrls { }
    public sealed class Messages { }
    public sealed class Windows { }
    public sealed class Types { }
    public sealed class Graphics { }
    public sealed class Controls
    {
        public const int mrNone = 0;
        public const int mrOk = 1;
        public const int mrCancel = 2;
        public const int mrAbort = 3;
        public const int mrRetry = 4;
        public const int mrIgnore = 5;
        public const int mrYes = 6;
        public const int mrNo = 7;
    }
    public sealed class Dialogs { }
    public sealed class StdCtrls { }
    public sealed class XmlDom { }
    public sealed class WinUtils { }
}
