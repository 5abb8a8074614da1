// Stand-in for Borland.Delphi.Units.System's command line: the program's parameters.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        static string[] FCommandLine;

        /// <summary>
        /// Gives the command line the parameters are read from (the program's path first); nil: the process's own.
        /// </summary>
        public static void SetCommandLine(string[] CommandLine)
        {
            FCommandLine = CommandLine;
        }

        static string[] CommandLineArgs()
        {
            return FCommandLine ?? global::System.Environment.GetCommandLineArgs();
        }

        /// <summary>The number of parameters on the program's command line (the program itself not counted).</summary>
        public static int ParamCount()
        {
            return CommandLineArgs().Length - 1;
        }

        /// <summary>Parameter Index of the command line (0 the program's path); "" past the last.</summary>
        public static string ParamStr(int Index)
        {
            string[] Args = CommandLineArgs();
            return Index >= 0 && Index < Args.Length ? Args[Index] : "";
        }
    }
}
