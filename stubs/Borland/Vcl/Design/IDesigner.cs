// Stand-in for the Delphi IDE's IDesigner (design-time form designer); nothing here runs a designer.
namespace Borland.Vcl.Design.DesignIntf
{
    public interface IDesigner
    {
    }
}
