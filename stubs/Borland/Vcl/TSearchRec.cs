// Stand-in for Borland.Vcl's TSearchRec (SysUtils): one entry found by FindFirst/FindNext, with the entries still to come.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public struct TSearchRec
    {
        public int Time;
        public long Size;
        public int Attr;
        public string Name;
        internal List<string> FEntries;
        internal int FIndex;
    }
}
