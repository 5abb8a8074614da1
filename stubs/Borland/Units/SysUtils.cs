// Stand-in for Borland.Vcl.Units.SysUtils: the Delphi SysUtils routines the units call.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public const string EmptyStr = "";
        public static char DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        public static string ShortDateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

        public static void FreeAndNil(ref object Obj)
        {
            object O = Obj;
            Obj = null;
            if (O != null)
                TObjectHelper.Free(O);
        }

        /// <summary>Whether Instance implements the interface IID; Intf is then the instance, else null.</summary>
        public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
        {
            Intf = Instance != null && Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance) ? Instance : null;
            return Intf != null;
        }

        public static string IntToStr(int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
        public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }
        /// <summary>"-1" or "0" (as Delphi writes a boolean), with UseBoolStrs "True" or "False".</summary>
        public static string BoolToStr(bool B, bool UseBoolStrs) { return UseBoolStrs ? (B ? "True" : "False") : (B ? "-1" : "0"); }

        public static int StrToInt(string S)
        {
            int V;
            if (!TryStrToInt(S, out V))
                throw new EConvertError("'" + S + "' is not a valid integer value");
            return V;
        }

        public static int StrToIntDef(string S, int Default)
        {
            int V;
            return TryStrToInt(S, out V) ? V : Default;
        }

        public static bool TryStrToInt(string S, out int Value)
        {
            S = (S ?? "").Trim();
            if (S.StartsWith("$"))
                return int.TryParse(S.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Value);
            if (S.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(S.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Value);
            return int.TryParse(S, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Value);
        }

        public static double StrToFloat(string S)
        {
            NumberFormatInfo F = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            F.NumberDecimalSeparator = DecimalSeparator.ToString();
            double V;
            if (!double.TryParse((S ?? "").Trim(), NumberStyles.Float, F, out V))
                throw new EConvertError("'" + S + "' is not a valid floating point value");
            return V;
        }

        public static TDateTime StrToDate(string S)
        {
            DateTime D;
            // Parses by the current culture's rules and drops any time part. Delphi's StrToDate
            // takes the field order from ShortDateFormat, which this stub ignores.
            if (!DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out D))
                throw new EConvertError("'" + S + "' is not a valid date");
            return D.Date;
        }

        public static TDateTime Now() { return DateTime.Now; }
        public static TDateTime EncodeDate(ushort Year, ushort Month, ushort Day)
        {
            if (Year < 1 || Month < 1 || Month > 12 || Day < 1 || Day > DateTime.DaysInMonth(Year, Month))
                throw new EConvertError("Invalid argument to date encode");
            return new DateTime(Year, Month, Day);
        }
        public static TDateTime EncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec)
        {
            if (Hour > 23 || Min > 59 || Sec > 59 || MSec > 999)
                throw new EConvertError("Invalid argument to time encode");
            return new TimeSpan(0, Hour, Min, Sec, MSec).TotalDays;
        }
        public static TDateTime Date() { return DateTime.Today; }

        /// <summary>Delphi's Format for the %s, %d, %x, %f, %g and %% specifiers.</summary>
        public static string Format(string Fmt, object[] Args)
        {
            StringBuilder B = new StringBuilder();
            int A = 0;
            for (int I = 0; I < Fmt.Length; I++)
            {
                char C = Fmt[I];
                if (C != '%') { B.Append(C); continue; }
                int J = I + 1;
                if (J < Fmt.Length && Fmt[J] == '%') { B.Append('%'); I = J; continue; }
                // An index specifier ("%1:s") picks the argument; the next plain one takes the argument after it.
                int X = J, Index = 0;
                while (X < Fmt.Length && char.IsDigit(Fmt[X])) Index = Index * 10 + (Fmt[X++] - '0');
                if (X > J && X < Fmt.Length && Fmt[X] == ':') { A = Index; J = X + 1; }
                bool Left = false;
                if (J < Fmt.Length && Fmt[J] == '-') { Left = true; J++; }
                int Width = 0;
                while (J < Fmt.Length && char.IsDigit(Fmt[J])) Width = Width * 10 + (Fmt[J++] - '0');
                int Prec = -1;
                if (J < Fmt.Length && Fmt[J] == '.') { J++; Prec = 0; while (J < Fmt.Length && char.IsDigit(Fmt[J])) Prec = Prec * 10 + (Fmt[J++] - '0'); }
                if (J >= Fmt.Length)
                    throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
                char K = char.ToLowerInvariant(Fmt[J]);
                if (A >= Args.Length)
                    throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
                object V = Args[A++];
                // A Currency argument (Delphi's money type) is a number for the float specifiers.
                if (V is Borland.Delphi.Currency)
                    V = (decimal)(Borland.Delphi.Currency)V;
                string S;
                switch (K)
                {
                    case 's': S = V == null ? "" : V.ToString(); if (Prec >= 0 && S.Length > Prec) S = S.Substring(0, Prec); break;
                    case 'd': S = Convert.ToInt64(V).ToString(CultureInfo.InvariantCulture); if (Prec > 0) S = S.PadLeft(Prec, '0'); break;
                    case 'x': S = Convert.ToInt64(V).ToString("X", CultureInfo.InvariantCulture); if (Prec > 0) S = S.PadLeft(Prec, '0'); break;
                    case 'f': S = Convert.ToDouble(V).ToString("F" + (Prec < 0 ? 2 : Prec), CultureInfo.CurrentCulture); break;
                    case 'n': S = Convert.ToDouble(V).ToString("N" + (Prec < 0 ? 2 : Prec), CultureInfo.CurrentCulture); break;
                    case 'g': S = Convert.ToDouble(V).ToString("G" + (Prec < 0 ? 15 : Prec), CultureInfo.CurrentCulture); break;
                    // Here the precision counts the digits after the point, so the default of 15
                    // gives 16 significant digits. In Delphi's Format the precision is the total
                    // number of digits.
                    case 'e': S = Convert.ToDouble(V).ToString("E" + (Prec < 0 ? 15 : Prec), CultureInfo.CurrentCulture); break;
                    // Delphi also accepts %u, %p and %m, but in this stub they raise
                    // EConvertError.
                    default: throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
                }
                B.Append(Left ? S.PadRight(Width) : S.PadLeft(Width));
                I = J;
            }
            return B.ToString();
        }

        /// <summary>
        /// Only these five characters are trimmed. Delphi's Trim removes every character at or
        /// below the space, so other control characters remain here.
        /// </summary>
        public static string Trim(string S) { return (S ?? "").Trim(' ', '\t', '\r', '\n', '\0'); }
        public static string TrimLeft(string S) { return (S ?? "").TrimStart(' ', '\t', '\r', '\n', '\0'); }
        public static string TrimRight(string S) { return (S ?? "").TrimEnd(' ', '\t', '\r', '\n', '\0'); }
        /// <summary>
        /// ToUpperInvariant also converts non-ASCII letters, unlike Delphi's UpperCase, which
        /// converts only 'a' to 'z'.
        /// </summary>
        public static string UpperCase(string S) { return (S ?? "").ToUpperInvariant(); }
        public static string LowerCase(string S) { return (S ?? "").ToLowerInvariant(); }
        public static string LowerCase(string S, TLocaleOptions LocaleOptions) { return LocaleOptions == TLocaleOptions.loUserLocale ? (S ?? "").ToLower(CultureInfo.CurrentCulture) : LowerCase(S); }
        public static string AnsiLowerCase(string S) { return (S ?? "").ToLower(CultureInfo.CurrentCulture); }
        public static int CompareStr(string A, string B) { return string.CompareOrdinal(A ?? "", B ?? ""); }
        public static int AnsiCompareStr(string A, string B) { return string.Compare(A ?? "", B ?? "", StringComparison.CurrentCulture); }
        public static string CurrToStr(Currency Value) { return ((decimal)Value).ToString(CultureInfo.CurrentCulture); }
        /// <summary>
        /// Upper-casing here also folds non-ASCII letters, whereas Delphi's CompareText folds only
        /// 'a' to 'z', so accented names can compare equal here and not in Delphi.
        /// </summary>
        public static int CompareText(string A, string B) { return string.CompareOrdinal((A ?? "").ToUpperInvariant(), (B ?? "").ToUpperInvariant()); }
        public static bool SameText(string A, string B) { return CompareText(A, B) == 0; }
        public static bool SameText(string A, string B, TLocaleOptions LocaleOptions) { return LocaleOptions == TLocaleOptions.loUserLocale ? AnsiSameText(A, B) : SameText(A, B); }
        public static int AnsiCompareText(string A, string B) { return string.Compare(A ?? "", B ?? "", StringComparison.CurrentCultureIgnoreCase); }
        public static bool AnsiSameText(string A, string B) { return AnsiCompareText(A, B) == 0; }

        public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
        {
            bool All = (Flags & TReplaceFlags.rfReplaceAll) != 0;
            StringComparison C = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern))
                return S ?? "";
            StringBuilder B = new StringBuilder();
            int P = 0;
            while (P <= S.Length)
            {
                int I = S.IndexOf(OldPattern, P, C);
                if (I < 0) break;
                B.Append(S, P, I - P).Append(NewPattern);
                P = I + OldPattern.Length;
                if (!All) break;
            }
            B.Append(S.Substring(P));
            return B.ToString();
        }

        public static string StringReplace(string S, string OldPattern, char NewPattern, TReplaceFlags Flags)
        {
            return StringReplace(S, OldPattern, NewPattern.ToString(), Flags);
        }

        public static bool FileExists(string FileName) { return File.Exists(FileName); }
        public static bool DirectoryExists(string Directory_) { return Directory.Exists(Directory_); }

        /// <summary>Delphi date-time format: yyyy/yy, mm/m (minutes after h), dd/d, hh/h, nn/n, ss/s; other characters as they are.</summary>
        public static string FormatDateTime(string Format_, TDateTime DateTime_)
        {
            DateTime D = DateTime_;
            StringBuilder R = new StringBuilder();
            bool AfterHour = false;
            int I = 0;
            while (I < Format_.Length)
            {
                char C = char.ToLowerInvariant(Format_[I]);
                int N = 1;
                while (I + N < Format_.Length && char.ToLowerInvariant(Format_[I + N]) == C)
                    N++;
                switch (C)
                {
                    case 'y': R.Append(N <= 2 ? (D.Year % 100).ToString("00") : D.Year.ToString("0000")); break;
                    case 'm': R.Append((AfterHour ? D.Minute : D.Month).ToString(N >= 2 ? "00" : "0")); AfterHour = false; break;
                    case 'd': R.Append(D.Day.ToString(N >= 2 ? "00" : "0")); break;
                    case 'h': R.Append(D.Hour.ToString(N >= 2 ? "00" : "0")); AfterHour = true; break;
                    case 'n': R.Append(D.Minute.ToString(N >= 2 ? "00" : "0")); break;
                    case 's': R.Append(D.Second.ToString(N >= 2 ? "00" : "0")); break;
                    // Quoted text, '/' and ':' are copied as they stand here. Delphi drops the
                    // quotes and writes DateSeparator and TimeSeparator for '/' and ':'. Named
                    // forms such as mmm or dddd come out as numbers through the cases above.
                    default: R.Append(Format_, I, N); break;
                }
                I += N;
            }
            return R.ToString();
        }
        public static bool ForceDirectories(string Dir)
        {
            if (string.IsNullOrEmpty(Dir))
                throw new EInOutError("Cannot create directory");
            // A directory that cannot be created makes CreateDirectory throw here, where Delphi's
            // ForceDirectories returns false.
            Directory.CreateDirectory(Dir);
            return true;
        }

        /// <summary>The file's last write time as a DOS date-time, or -1 when the file is missing.</summary>
        public static int FileAge(string FileName)
        {
            if (!File.Exists(FileName))
                return -1;
            DateTime D = File.GetLastWriteTime(FileName);
            return ((D.Year - 1980) << 25) | (D.Month << 21) | (D.Day << 16) | (D.Hour << 11) | (D.Minute << 5) | (D.Second >> 1);
        }

        /// <summary>The file's last write time; false when the file is missing.</summary>
        public static bool FileAge(string FileName, out TDateTime FileDateTime)
        {
            FileDateTime = 0;
            if (!File.Exists(FileName))
                return false;
            FileDateTime = File.GetLastWriteTime(FileName);
            return true;
        }

        static int LastDelimiter(string S)
        {
            return (S ?? "").LastIndexOfAny(new[] { '\\', '/', ':' });
        }

        public static string ExtractFilePath(string FileName) { int I = LastDelimiter(FileName); return I < 0 ? "" : FileName.Substring(0, I + 1); }
        public static string ExtractFileName(string FileName) { int I = LastDelimiter(FileName); return (FileName ?? "").Substring(I + 1); }
        public static string ExtractFileExt(string FileName) { string N = ExtractFileName(FileName); int I = N.LastIndexOf('.'); return I < 0 ? "" : N.Substring(I); }
        public static string ChangeFileExt(string FileName, string Extension) { string Ext = ExtractFileExt(FileName); return (FileName ?? "").Substring(0, (FileName ?? "").Length - Ext.Length) + Extension; }

        /// <summary>
        /// File.Delete does not fail on a missing file, so this returns true for one, while
        /// Delphi's DeleteFile returns false. Access errors other than IOException are not caught
        /// and propagate.
        /// </summary>
        public static bool DeleteFile(string FileName) { try { File.Delete(FileName); return true; } catch (IOException) { return false; } }
        public static void Sleep(int Milliseconds) { System.Threading.Thread.Sleep(Milliseconds); }

        public static string IncludeTrailingBackslash(string S) { return IncludeTrailingPathDelimiter(S); }

        public static string IncludeTrailingPathDelimiter(string S)
        {
            S = S ?? "";
            return S.EndsWith(Path.DirectorySeparatorChar.ToString()) || S.EndsWith("\\") || S.EndsWith("/") ? S : S + Path.DirectorySeparatorChar;
        }

        /// <summary>The drive of a path: "C:" of "C:\dir\file", "\\server\share" of a UNC path, "" of a path without one.</summary>
        public static string ExtractFileDrive(string FileName)
        {
            FileName = FileName ?? "";
            if (FileName.Length >= 2 && FileName[1] == ':')
                return FileName.Substring(0, 2);
            if (FileName.StartsWith("\\\\"))
            {
                int Share = FileName.IndexOf('\\', 2);
                if (Share < 0)
                    return "";
                int End = FileName.IndexOf('\\', Share + 1);
                return End < 0 ? FileName : FileName.Substring(0, End);
            }
            return "";
        }
    }

}

namespace Borland.Vcl
{
    [Flags]
    public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }

    public class EConvertError : Exception { public EConvertError(string Msg) : base(Msg) { } }
    public class EInOutError : Exception { public EInOutError(string Msg) : base(Msg) { } }
}
