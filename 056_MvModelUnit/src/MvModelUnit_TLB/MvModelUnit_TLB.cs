using Borland.Delphi;
using Borland.Vcl;
namespace MvModelUnit_TLB
{
}
