// Stand-in for Borland.Vcl's IDOMParseOptions (XmlDom unit): the parse options of a DOM document.
namespace Borland.Vcl
{
    public interface IDOMParseOptions
    {
        bool preserveWhiteSpace { get; set; }
    }
}
