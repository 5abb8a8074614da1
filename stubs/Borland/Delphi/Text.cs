// Stand-in for Delphi's Text file variable (System unit): a text file opened by AssignFile/Rewrite/Append, written line by line.
using System.IO;

namespace Borland.Delphi
{
    public class Text
    {
        internal string FileName;
        internal StreamWriter Writer;

        public Text WriteWideString(string S, int Width)
        {
            Writer.Write((S ?? "").PadLeft(Width));
            return this;
        }

        public Text WriteLn()
        {
            Writer.WriteLine();
            return this;
        }
    }
}
