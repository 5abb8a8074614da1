// Stand-in for Borland.Vcl.Units.Windows (part): OutputDebugString, written to the debugger's output (the trace here).
namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public static void OutputDebugString(string OutputString)
        {
            System.Diagnostics.Debug.WriteLine(OutputString);
        }
    }
}
