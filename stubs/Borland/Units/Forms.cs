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

        /// <summary>The program's file (the entry assembly's, else the process's).</summary>
        public string ExeName
        {
            get
            {
                System.Reflection.Assembly Entry = System.Reflection.Assembly.GetEntryAssembly();
                return Entry != null ? Entry.Location : System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            }
        }

        /// <summary>True once the program is ending (the message loop has stopped).</summary>
        public bool Terminated;

        /// <summary>
        /// The Windows message box: no window and no user here, so the message is written to the error output and the box
        /// answers with its first button (OK, or Yes for the Yes/No boxes).
        /// </summary>
        public int MessageBox(string Text, string Caption, int Flags)
        {
            Console.Error.WriteLine(Caption + ": " + Text);
            int Buttons = Flags & 0xF;
            return Buttons == Borland.Vcl.Units.Windows.MB_YESNO || Buttons == Borland.Vcl.Units.Windows.MB_YESNOCANCEL ? Borland.Vcl.Units.Windows.IDYES : Borland.Vcl.Units.Windows.IDOK;
        }

        /// <summary>The stand-in controls raise their events at once, so no message waits to be handled.</summary>
        public void ProcessMessages() { }

        public void ShowException(Exception E)
        {
            if (OnException != null)
                OnException(this, E);
            else
                Console.Error.WriteLine(E.Message);
        }

        /// <summary>The main form's window handle; none here (no main window), so dialogs have no owner window.</summary>
        public IntPtr MainFormHandle { get { return IntPtr.Zero; } }
    }
}
