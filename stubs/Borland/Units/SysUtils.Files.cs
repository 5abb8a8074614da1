// Stand-in for Borland.Vcl.Units.SysUtils' file search (FindFirst/FindNext/FindClose, the fa* attributes, file dates) and date/text routines the file list calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public const int faReadOnly = 0x01;
        public const int faHidden = 0x02;
        public const int faSysFile = 0x04;
        public const int faDirectory = 0x10;
        public const int faArchive = 0x20;
        public static readonly string PathDelim = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// The first entry of Path's folder that matches its mask: plain files always, hidden files and
        /// folders only when Attr asks for them (as Delphi's FindFirst). 0 when found, else an error code.
        /// </summary>
        public static int FindFirst(string Path_, int Attr, ref TSearchRec F)
        {
            string Dir = Path.GetDirectoryName(Path_);
            string Mask = Path.GetFileName(Path_);
            if (string.IsNullOrEmpty(Dir))
                Dir = ".";
            if (Mask == "*.*")
                Mask = "*";
            List<string> Found = new List<string>();
            if (Directory.Exists(Dir))
                foreach (string E in Directory.GetFileSystemEntries(Dir, Mask))
                {
                    int A = FileAttrOf(E);
                    if ((A & ~Attr & (faHidden | faSysFile | faDirectory)) == 0)
                        Found.Add(E);
                }
            Found.Sort(StringComparer.Ordinal);
            F.FEntries = Found;
            F.FIndex = -1;
            return FindNext(ref F);
        }

        public static int FindNext(ref TSearchRec F)
        {
            if (F.FEntries == null || F.FIndex + 1 >= F.FEntries.Count)
                return 18; // ERROR_NO_MORE_FILES
            F.FIndex++;
            string E = F.FEntries[F.FIndex];
            F.Name = Path.GetFileName(E);
            F.Attr = FileAttrOf(E);
            F.Size = (F.Attr & faDirectory) != 0 ? 0 : new FileInfo(E).Length;
            F.Time = DateTimeToFileDate(File.GetLastWriteTime(E));
            return 0;
        }

        public static void FindClose(ref TSearchRec F)
        {
            F.FEntries = null;
        }

        static int FileAttrOf(string E)
        {
            FileAttributes A = File.GetAttributes(E);
            int R = 0;
            if ((A & FileAttributes.ReadOnly) != 0) R |= faReadOnly;
            if ((A & FileAttributes.Hidden) != 0 || System.IO.Path.GetFileName(E).StartsWith(".", StringComparison.Ordinal)) R |= faHidden;
            if ((A & FileAttributes.Directory) != 0) R |= faDirectory;
            else R |= faArchive;
            return R;
        }

        /// <summary>A time as a DOS file date: the date in the high word, the time (2-second steps) in the low word.</summary>
        public static int DateTimeToFileDate(TDateTime DateTime_)
        {
            DateTime D = DateTime_;
            if (D.Year < 1980 || D.Year > 2107)
                return 0;
            return ((D.Year - 1980) << 25) | (D.Month << 21) | (D.Day << 16) | (D.Hour << 11) | (D.Minute << 5) | (D.Second / 2);
        }

        public static TDateTime FileDateToDateTime(int FileDate)
        {
            return new DateTime(((FileDate >> 25) & 0x7F) + 1980, (FileDate >> 21) & 0xF, (FileDate >> 16) & 0x1F,
                (FileDate >> 11) & 0x1F, (FileDate >> 5) & 0x3F, (FileDate & 0x1F) * 2);
        }

        /// <summary>The date in ShortDateFormat (Delphi's format letters).</summary>
        public static string DateToStr(TDateTime Date_)
        {
            return FormatDateTime(ShortDateFormat, Date_);
        }

        /// <summary>A date written in ShortDateFormat (Delphi's d, m, y letters, any case), else in the culture's own way.</summary>
        public static bool TryStrToDate(string S, out TDateTime Value)
        {
            DateTime D;
            string Pattern = ShortDateFormat.ToLowerInvariant().Replace('m', 'M');
            bool Result = DateTime.TryParseExact((S ?? "").Trim(), Pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out D)
                || DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out D);
            Value = Result ? D.Date : default(DateTime);
            return Result;
        }

        public static string AnsiUpperCase(string S) { return (S ?? "").ToUpper(CultureInfo.CurrentCulture); }

        /// <summary>The 1-based position of SubStr in S, 0 when absent.</summary>
        public static int AnsiPos(string SubStr, string S) { return string.IsNullOrEmpty(SubStr) ? 0 : (S ?? "").IndexOf(SubStr, StringComparison.Ordinal) + 1; }

        public static string ExcludeTrailingPathDelimiter(string S)
        {
            S = S ?? "";
            return S.Length > 1 && (S.EndsWith("/") || S.EndsWith("\\")) ? S.Substring(0, S.Length - 1) : S;
        }
    }
}
