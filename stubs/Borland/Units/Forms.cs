// Stand-in for Borland.Vcl.Units.Forms: the unit's Application object (a plain stand-in that raises OnException or writes the error out).
using System;

namespace Borland.Vcl.Units
{
    public sealed class Forms
    {
        public static readonly Borland.Vcl.TApplication Application = new Borland.Vcl.TApplication();
        public static readonly Borland.Vcl.TScreen Screen = new Borland.Vcl.TScreen();
    }
}

namespace Borland.Vcl
{
    public delegate void TExceptionEvent(object Sender, Exception E);

    public class TApplication
    {
        public TExceptionEvent OnException;
        public string Title = "";
        /// <summary>The application's window handle; no window is made here.</summary>
        public IntPtr Handle { get { return IntPtr.Zero; } }

        public void ShowException(Exception E)
        {
            if (OnException != null)
                OnException(this, E);
            else
                Console.Error.WriteLine(E.Message);
        }
    }
}
