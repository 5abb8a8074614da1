// Stand-in for Borland.Vcl's TStrings: its Strings property (the list's indexed strings) as the units name it.
namespace Borland.Vcl
{
    public abstract partial class TStrings
    {
        /// <summary>The list itself, indexed by its strings (Strings[I]).</summary>
        public TStrings Strings
        {
            get { return this; }
        }
    }
}
