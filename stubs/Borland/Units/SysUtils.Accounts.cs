// Stand-in for Borland.Vcl.Units.SysUtils (part): StrToCurr, TryStrToBool, the OS error routines and the interlocked counters.
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static Borland.Delphi.Currency StrToCurr(string S)
        {
            Borland.Delphi.Currency V;
            if (!TryStrToCurr(S, out V))
                throw new EConvertError("'" + S + "' is not a valid floating point value");
            return V;
        }

        /// <summary>
        /// Reads S as a boolean: a number is true unless it is 0; else "True" or "False" (any case). False (Value false)
        /// when S is neither.
        /// </summary>
        public static bool TryStrToBool(string S, out bool Value, bool UseBoolStrs)
        {
            double D;
            Value = false;
            if (S == null)
                return false;
            string T = S.Trim();
            if (double.TryParse(T, NumberStyles.Float, CultureInfo.InvariantCulture, out D))
            {
                Value = D != 0;
                return true;
            }
            if (string.Compare(T, "True", true, CultureInfo.InvariantCulture) == 0)
            {
                Value = true;
                return true;
            }
            return string.Compare(T, "False", true, CultureInfo.InvariantCulture) == 0;
        }

        public static string SysErrorMessage(int ErrorCode)
        {
            return new Win32Exception(ErrorCode).Message;
        }

        /// <summary>Raises EOSError for the last OS error (Windows.GetLastError).</summary>
        public static void RaiseLastOSError()
        {
            int ErrorCode = (int)Windows.GetLastError();
            throw new EOSError(ErrorCode, "System Error.  Code: " + ErrorCode.ToString(CultureInfo.InvariantCulture) + ".\r\n" + SysErrorMessage(ErrorCode));
        }

        public static int InterlockedIncrement(ref int I)
        {
            return Interlocked.Increment(ref I);
        }

        public static int InterlockedDecrement(ref int I)
        {
            return Interlocked.Decrement(ref I);
        }
    }
}
