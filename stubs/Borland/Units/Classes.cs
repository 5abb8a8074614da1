// Stand-in for Borland.Vcl's Classes unit functions: RegisterComponents (the IDE's component palette; there is no IDE here) and the file-creating mode.
namespace Borland.Vcl.Units
{
    public sealed partial class Classes
    {
        /// <summary>The file mode that creates the file (TFileStream's).</summary>
        public const ushort fmCreate = Borland.Vcl.TFileStream.fmCreate;

        /// <summary>
        /// Puts component classes on a page of the IDE's palette. Only a design-time package calls it; nothing is kept.
        /// </summary>
        public static void RegisterComponents(string Page, Borland.Delphi.__na21253d601aa31a4612b438b[] ComponentClasses)
        {
        }
    }
}
