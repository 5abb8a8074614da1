// Stand-in for Borland.Vcl's Printers unit: the one printer of the program.
namespace Borland.Vcl.Units
{
    public static class Printers
    {
        static TPrinter FPrinter;

        public static TPrinter Printer()
        {
            if (FPrinter == null)
                FPrinter = new TPrinter();
            return FPrinter;
        }
    }
}
