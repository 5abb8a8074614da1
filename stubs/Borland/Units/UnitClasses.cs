// Stand-in for the Borland.Vcl.Units unit classes that unit initialisers name only to run their class constructors.
namespace Borland.Vcl.Units
{
    public sealed partial class Classes { }
    public sealed class Contnrs { }
    public sealed class IniFiles { }
    public sealed class XmlIntf { }
    public sealed partial class XmlDoc { }
    public sealed class Variants { }
    public sealed class ComCtrls { }
    public sealed class Graphics { }
    public sealed partial class Dialogs { }
    public sealed class StdCtrls { }
    public sealed class XmlDom { }
    public sealed class WinUtils { }
}
