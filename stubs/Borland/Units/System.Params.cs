// Stand-in for Borland.Delphi.Units.System's command line: the program's parameters.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>The number of parameters on the program's command line (the program itself not counted).</summary>
        public static int ParamCount()
        {
            return global::System.Environment.GetCommandLineArgs().Length - 1;
        }

        /// <summary>Parameter Index of the command line (0 the program's path); "" past the last.</summary>
        public static string ParamStr(int Index)
        {
            string[] Args = global::System.Environment.GetCommandLineArgs();
            return Index >= 0 && Index < Args.Length ? Args[Index] : "";
        }
    }
}
