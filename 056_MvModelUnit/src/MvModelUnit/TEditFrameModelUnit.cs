using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace MvModelUnit
{
}
