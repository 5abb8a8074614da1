/*
 * Turns one log line into a timestamp, a message text and, for lines that report a submitted file,
 * the full path of that file. Parse fills the three fields, and the read-only properties only
 * expose them, so Parse has to run before they are read. Parse builds the path with the FPath of
 * the TBvXbrlLog singleton. The remaining members pass Delphi-style object operations on to
 * TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Delphi;

namespace BvXbrlLogUnit
{
    [TUnitName("BvXbrlLogUnit")]
    public partial class TBvXbrlLogLine
    {

        /// <summary>
        /// Holds its default value until Parse gets past the date and time decoding.
        /// </summary>
        internal Borland.Delphi.TDateTime FTimeStamp;
        internal string FText;
        internal string FExportFilename;
        public void Parse(string aStr)
        {
            try
            {
                // Copy is 1-based, so the parts are read from characters 1-4, 6-7, 9-10, 12-13,
                // 15-16 and 18-19. The characters between them are skipped, never checked.
                int year = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(aStr, 1, 4));
                int month = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(aStr, 6, 2));
                int day = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(aStr, 9, 2));
                int hour = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(aStr, 12, 2));
                int minute = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(aStr, 15, 2));
                int second = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(aStr, 18, 2));
                // EncodeDate and EncodeTime reject out-of-range parts, such as month 13 or hour
                // 24, and that ends in the catch below. Milliseconds are always 0.
                FTimeStamp = (Borland.Delphi.TDateTime)(Borland.Vcl.Units.SysUtils.EncodeDate((ushort)(year), (ushort)(month), (ushort)(day)) + Borland.Vcl.Units.SysUtils.EncodeTime((ushort)(hour), (ushort)(minute), (ushort)(second), 0));
                // The message starts at character 24, so characters 20 to 23 are dropped. Passing
                // the full length as the count works because Copy stops at the end of the string.
                FText = Borland.Delphi.Units.System.Copy(aStr, 24, (aStr ?? "").Length);
                if (Borland.Delphi.Units.System.Pos("Insänd fil: ", FText) > 0)
                {
                    // The marker is 12 characters long and the name is read from character 12 of
                    // the text. Trim then removes the marker's trailing space when the text begins
                    // with the marker.
                    FExportFilename = TBvXbrlLog.GetInstance().FPath + Borland.Vcl.Units.SysUtils.Trim(Borland.Delphi.Units.System.Copy(FText, 12, (FText ?? "").Length));
                    // A path that names no existing file is stored as empty, so ExportFilename is
                    // either an existing file or "".
                    if (!Borland.Vcl.Units.SysUtils.FileExists(FExportFilename))
                        FExportFilename = "";
                }
            }
            catch (Exception)
            {
                // Any failure, such as a non-numeric part in StrToInt, is replaced by one
                // exception that names the whole line. The original exception is not kept.
                throw new Exception(Borland.Vcl.Units.SysUtils.Format("Error parsing %s", new object[]{aStr}));
            }

        }

        /// <summary>
        /// Browsable(false) hides the property from designer property grids.
        /// </summary>
        [Browsable(false)]
        public Borland.Delphi.TDateTime TimeStamp
        {
            get
            {
                return FTimeStamp;
            }
        }

        [Browsable(false)]
        public string Text
        {
            get
            {
                return FText;
            }
        }

        [Browsable(false)]
        public string ExportFilename
        {
            get
            {
                return FExportFilename;
            }
        }

        /// <summary>
        /// These members mirror the Delphi TObject API. Each only delegates to TObjectHelper,
        /// passing this or the given metaclass.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TMetaClass Self, string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TMetaClass Self, TClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TMetaClass Self, string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TMetaClass Self, MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
