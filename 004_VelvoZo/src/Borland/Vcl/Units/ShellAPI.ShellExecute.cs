using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Borland.Vcl.Units
{
    /// <summary>
    /// ShellAPI's ShellExecute (the Win32 call the VCL unit wraps), which hands a file to the program the system starts
    /// for it.
    /// </summary>
    internal sealed partial class ShellAPI
    {
        /// <summary>
        /// Starts the program the system has for FileName with the verb Operation ("open", "print") in Directory; as the
        /// Win32 call, the result is above 32 when the program was started, else the error (2: no such file, 31: no program
        /// for the file).
        /// </summary>
        internal static IntPtr ShellExecute(IntPtr hWnd, string Operation, string FileName, IntPtr Parameters, string Directory, int ShowCmd)
        {
            if (!System.IO.File.Exists(FileName) && !System.IO.Directory.Exists(FileName))
                return (IntPtr)2;
            try
            {
                Process Started = Process.Start(new ProcessStartInfo(FileName) { Verb = Operation ?? "", WorkingDirectory = Directory ?? "", UseShellExecute = true });
                if (Started != null)
                    Started.Dispose();
                return (IntPtr)33;
            }
            catch (Win32Exception)
            {
                return (IntPtr)31;
            }
            catch (InvalidOperationException)
            {
                return (IntPtr)31;
            }
        }
    }
}
