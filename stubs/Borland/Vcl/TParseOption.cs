// Stand-in for Borland.Vcl's TParseOption (XmlIntf unit): one parse option, by its bit position in TParseOptions.
namespace Borland.Vcl
{
    public enum TParseOption { poResolveExternals, poValidateOnParse, poPreserveWhiteSpace, poAsyncLoad }
}
