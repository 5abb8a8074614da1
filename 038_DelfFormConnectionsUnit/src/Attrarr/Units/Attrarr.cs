/*
 * Reads fixed-layout records from a file of binary fields and length-prefixed byte strings, and
 * collects the records for one form into a string list keyed by their code. GetSRUList builds the
 * path, loads the whole file into a memory stream, and skips records until the first one whose
 * FormID matches. It then gathers that contiguous run, with ReadSRURec reporting when data runs
 * out. Formcomp orders form identifiers by their embedded number first and their remaining text
 * second, using ExtractLeadingNumber and PadFormName. Private helpers convert between
 * length-prefixed byte arrays and strings through Encoding.Default.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using CtlSru;
#pragma warning disable 1591

namespace Attrarr.Units
{
    public sealed class Attrarr
    {
        public const string cATTRARRFILE = "AttrArr.mbg";
        /// <summary>
        /// GetSRUList appends this name to the directory it is given.
        /// </summary>
        public const string cSRUFILE = "SRUEX.Arr";
        public static bool DebugOutPut;

        // initialization section migrated from Delphi!
        static Attrarr()
        {
            // Forces the listed types' static constructors to run in this order, so their state
            // exists before AfterInitialization runs and before any member here is used.
            DebugOutPut = false;
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfModelManagerTypes.Units.DelfModelManagerTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CtlSru.Units.CtlSru).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfConstantUnit.Units.DelfConstantUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
            AfterInitialization();
        }

        internal static bool ReadSRURec(Borland.Vcl.TStream S, ref TSRUInfoRec Rec)
        {
            // At or past the end, Rec is left untouched and false is returned; callers rely on
            // this to end their loops.
            bool HasData = S.Position < S.Size;
            if (HasData)
            {
                // Fields are read in a fixed order that must match the file layout: FormID (up to
                // 18 bytes), 4-byte code, 1-byte page index, 4-byte field number, format type (up
                // to 30 bytes), then a 4-byte tag.
                AssignShortString(ref Rec.FormID, CyveviaSystemUtils.TStreamHelper.ReadShortString(S).Data, 18);
                S.ReadBuffer(ref Rec.SruCode, 4);
                S.ReadBuffer(ref Rec.PageIndex, 1);
                S.ReadBuffer(ref Rec.FieldNo, 4);
                AssignShortString(ref Rec.SruFormatType.Data, CyveviaSystemUtils.TStreamHelper.ReadShortString(S).Data, 30);
                S.ReadBuffer(ref Rec.TypeTag, 4);
            }
            return HasData;
        }

        public static void GetSRUList(string FilePath, string FormName, Borland.Vcl.TStringList StringList)
        {
            Borland.Vcl.TStream Stream;
            bool Found;
            TSRUInfoClass Info;
            string FileName;
            TSRUInfoRec Rec = default(TSRUInfoRec);

            // A separator is inserted when one is missing, so "C:\data" becomes
            // "C:\data\SRUEX.Arr". A null path yields "\SRUEX.Arr" because Concat treats null as
            // empty.
            if (FilePath == null || !FilePath.EndsWith("\\", StringComparison.Ordinal))
            {
                FileName = string.Concat(FilePath, "\\", cSRUFILE);
            }
            else
            {
                FileName = string.Concat(FilePath, cSRUFILE);
            }

            // If the file is absent, the list is left unchanged.
            if (Borland.Vcl.Units.SysUtils.FileExists(FileName))
            {
                Stream = new Borland.Vcl.TMemoryStream();
                try
                {
                    ((Borland.Vcl.TMemoryStream)Stream).LoadFromFile(FileName);
                    Stream.Position = 0L;
                    Found = false;
                    // Stops on the first match, so Rec already holds that record when the do-while
                    // starts.
                    while (!Found && ReadSRURec(Stream, ref Rec))
                    {
                        Found = ShortStringToString(Rec.FormID) == FormName;
                    }
                    if (Found)
                    {
                        // The record found above is added first. Reading continues only while
                        // following records carry the same FormID, so just the first contiguous
                        // block for the form is collected.
                        do
                        {
                            Info = new TSRUInfoClass();
                            Info.SRUInfo = Rec;
                            // A null FormID makes the next AssignShortString allocate a new array
                            // instead of writing into this one.
                            Rec.FormID = null;
                            Rec.SruFormatType = new Borland.Delphi.ShortString();
                            // SruCode is still intact here, so the key is its decimal text, such
                            // as "42".
                            StringList.AddObject(Borland.Vcl.Units.SysUtils.IntToStr(Rec.SruCode), Info);
                        }
                        while (ReadSRURec(Stream, ref Rec) && ShortStringToString(Rec.FormID) == FormName);
                    }
                }
                finally
                {
                    // Runs even when a read throws partway through the file.
                    Stream.Free();
                }
            }
        }

        internal static string PadFormName(Borland.Delphi.ShortString padStr)
        {
            string Value = ShortStringToString(padStr.Data);
            if (Value.Length > 6)
            {
                Value = Value.Substring(0, 6);
            }
            // "AB" becomes "AB    ww" and "ABCDEFGH" becomes "ABCDEFww", so every result is eight
            // characters long.
            return Value.PadRight(6) + "ww";
        }

        internal static int ExtractLeadingNumber(ref Borland.Delphi.ShortString InStr)
        {
            string Value = ShortStringToString(InStr.Data);
            // Empty input gives 0. Input that does not start with a digit gives int.MaxValue,
            // which sorts such names after numeric ones.
            if (Value == "")
            {
                return 0;
            }
            if (Value[0] < '0' || Value[0] > '9')
            {
                return int.MaxValue;
            }
            int Index = 0;
            while (Index < Value.Length && Value[Index] >= '0' && Value[Index] <= '9')
            {
                Index++;
            }
            int Result = Borland.Vcl.Units.SysUtils.StrToInt(Value.Substring(0, Index));
            // "12ab" returns 12 and leaves "ab" in InStr. "12" returns 12 and leaves InStr as
            // "12".
            if (Index < Value.Length)
            {
                InStr.Data = StringToShortString(Value.Substring(Index));
            }
            return Result;
        }

        internal static sbyte Formcomp(Borland.Delphi.ShortString f1, Borland.Delphi.ShortString f2)
        {
            string First = ShortStringToString(f1.Data);
            string Second = ShortStringToString(f2.Data);
            // Strips the shared prefix up to the first digit or the first mismatch. With "F10a"
            // and "F9b", the loop removes "F", and 10 > 9 gives 1.
            while (First.Length > 0 && Second.Length > 0 && First[0] == Second[0] && (First[0] < '0' || First[0] > '9'))
            {
                First = First.Substring(1);
                Second = Second.Substring(1);
            }

            Borland.Delphi.ShortString FirstRest = new Borland.Delphi.ShortString();
            FirstRest.Data = StringToShortString(First);
            Borland.Delphi.ShortString SecondRest = new Borland.Delphi.ShortString();
            SecondRest.Data = StringToShortString(Second);

            int FirstNumber = ExtractLeadingNumber(ref FirstRest);
            int SecondNumber = ExtractLeadingNumber(ref SecondRest);
            if (FirstNumber == SecondNumber)
            {
                // With equal numbers, such as "F10a" against "F10b", the padded remainders "a
                // ww" and "b     ww" decide the order.
                return checked((sbyte)Borland.Vcl.Units.SysUtils.AnsiCompareStr(PadFormName(FirstRest), PadFormName(SecondRest)));
            }
            else if (FirstNumber < SecondNumber)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        public static void AfterInitialization()
        {
        }

        private static void AssignShortString(ref byte[] Dest, byte[] Source, int MaxLength)
        {
            // Source[0] holds the length, which is capped at MaxLength; a 25-byte source with
            // MaxLength 18 copies 18 bytes. Dest is reused only if it is large enough.
            int Length = Math.Min((int)Source[0], MaxLength);
            if (Dest == null || Dest.Length < Length + 1)
            {
                Dest = new byte[MaxLength + 1];
            }
            Dest[0] = (byte)Length;
            Array.Copy(Source, 1, Dest, 1, Length);
        }

        private static string ShortStringToString(byte[] Data)
        {
            if (Data == null || Data.Length == 0)
            {
                return string.Empty;
            }
            // Clamps the stated length to the bytes actually present, so a short array cannot be
            // overrun.
            int Length = Math.Min((int)Data[0], Data.Length - 1);
            return Encoding.Default.GetString(Data, 1, Length);
        }

        private static byte[] StringToShortString(string Value)
        {
            byte[] Bytes = Encoding.Default.GetBytes(Value ?? string.Empty);
            // The result is always 256 bytes long, and text longer than 255 bytes is cut.
            int Length = Math.Min(Bytes.Length, 255);
            byte[] Data = new byte[256];
            Data[0] = (byte)Length;
            Array.Copy(Bytes, 0, Data, 1, Length);
            return Data;
        }
    }
}

namespace Attrarr
{
    /// <summary>
    /// Stored in one byte; 0 and 1 are its only named values.
    /// </summary>
    public enum TOpenType : byte
    {
        otRead = 0,
        otWrite = 1
    }
}
