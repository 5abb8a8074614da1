/*
 * Registers SQLite user functions through SQLiteFunction attributes and compacts a SQLite database
 * file. The functions are a case-insensitive collation named SortingOverride, Upper and Lower done
 * in .NET, and a LIKE that turns its pattern into an anchored regular expression.
 * TCompactSqliteDataBase works in two steps: Prepare copies the database file to a sibling name
 * prefixed with "~", and DoCompact runs VACUUM on the original and then removes that copy.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using AccountsManagerInterfaceUnit;
using SoldaTro;


namespace AccountsDbUnit
{
        [SQLiteFunction(Name = "SortingOverride", Arguments = 2, FuncType = FunctionType.Collation)]
        public class TSortingOverride : SQLiteFunction
        {
            /// <summary>
            /// Uses a culture-aware comparison that ignores case. The sign of the result orders the
            /// two strings, and zero counts them as equal.
            /// </summary>
            public override int Compare(string param1, string param2)
            {
               int Result = String.Compare(param1, param2, true /* ignore case */);
               return Result;
            }
        }

        [SQLiteFunction(Name = "Upper", Arguments = 1, FuncType = FunctionType.Scalar)]
        public class TUpperOverride : SQLiteFunction
        {
           /// <summary>
           /// Converts the first argument's ToString with .NET's current-culture ToUpper, so
           /// letters outside ASCII are converted as well; Lower below does the same with ToLower.
           /// </summary>
           public override object Invoke(params Object[] args)
           {
              if (args != null)
                  args = (Object[])args.Clone();
              Object Result = (Object) ( args[0].ToString().ToUpper() );
              return Result;
           }
        }

        [SQLiteFunction(Name = "Lower", Arguments = 1, FuncType = FunctionType.Scalar)]
        public class TLowerOverride : SQLiteFunction
        {
           public override object Invoke(params Object[] args)
           {
              if (args != null)
                  args = (Object[])args.Clone();
              Object Result = (Object) ( args[0].ToString().ToLower() );
              return Result;
           }
        }

        [SQLiteFunction(Name="LIKE", Arguments=2, FuncType=FunctionType.Scalar)]
        public class TLikeOverride : SQLiteFunction
        {
           /// <summary>
           /// SQLite calls like(pattern, text), so args[0] is used as the pattern and args[1] as
           /// the text tested. Both are lower-cased first, which makes matching case-insensitive.
           /// </summary>
           public override object Invoke(params Object[] args)
           {
              if (args != null)
                  args = (Object[])args.Clone();
              Regex Regex;
              Object Result;
              string AMask;
              string AString = args[0].ToString().ToLower();
              string AMaskString = args[1].ToString().ToLower();
              // Puts a backslash before each regex metacharacter in the pattern so it matches
              // literally; $0 in the replacement is the matched character.
              Regex = new Regex(@"\.|\$|\^|\{|\[|\(|\||\)|\*|\+|\?|\\");
              // The LIKE wildcards then become regex: _ becomes . and % becomes .*, so the pattern
              // a.%_ turns into a\..*.
              AMask = Regex.Replace(AString, @"\$0").Replace("_", ".").Replace(@"%", @".*");
              // \A and \z anchor the whole text, and Singleline lets . cross newlines. For
              // example, a\..*. matches "a.bc" but not "xa.bc".
              Regex = new Regex(@"\A" + AMask + @"\z", RegexOptions.Singleline);
              Result = (Object) Regex.IsMatch( AMaskString );
              return Result;
           }
        }

        class TCompactSqliteDataBase : TCompactDataBase
        {
            internal override bool Prepare()
            {
            bool Result = false;
              // For example, books.db gives ~books.db in the same folder. An older copy is deleted
              // first, and the result is true only when the copy to that path succeeds.
              FTempDbPath = SysUtils.ExtractFilePath(FDbPath) + "~" + SysUtils.ExtractFileName(FDbPath);
              if (!SysUtils.FileExists(FTempDbPath) || SysUtils.DeleteFile(FTempDbPath))
                if (Windows.CopyFile(FDbPath, FTempDbPath, false) != false)
                    Result = true;
              return Result;
            }

            /// <summary>
            /// Any exception, including one from VACUUM, returns false and leaves the copy made by
            /// Prepare on disk.
            /// </summary>
            internal override bool DoCompact()
            {
            bool Result;
            try
            {
                SQLiteConnection Connection;
                SQLiteCommand Cmd;
                int i;
                string ConnectionString = FDB.GetConnectionString(FDbPath);
                Connection = new SQLiteConnection(ConnectionString);
                try
                {
                    Connection.Open();
                    Cmd = Connection.CreateCommand();
                    try
                    {
                        Cmd.CommandText = "vacuum";
                        Cmd.ExecuteNonQuery();
                    }
                    finally
                            {
                                Cmd.Dispose();
                                Cmd = null;
                            }
                    // If the delete fails, the code checks ten times at 100 ms intervals (about
                    // one second) for the file to vanish. The result is false if the file is still
                    // there after the last check.
                    if (SysUtils.DeleteFile(FTempDbPath))
                        Result = true;
                    else
                    {
                        i = 10;
                        do 
                        {
                            SysUtils.Sleep(100);
                            Result = !SysUtils.FileExists(FTempDbPath);
                            if (Result)
                                break;
                            i--;
                        }
                        while (!(i == 0));
                    }
                }
                finally
                        {
                            if (Connection.State == ConnectionState.Open)
                                Connection.Close();
                            Object AConnection = Connection;
                            SysUtils.FreeAndNil(ref AConnection);
                            Connection = null;
                        }
           }
           catch (Exception) 
           {
                   Result = false;
           }
           return Result;
           }
       }
}
