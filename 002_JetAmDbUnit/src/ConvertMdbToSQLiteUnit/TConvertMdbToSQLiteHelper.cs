/*
 * Static entry points for converting databases between the Jet (mdb) and SQLite formats. Each call
 * resolves IConvertMdbToSQLite from the DelphiUnity container anew and forwards its arguments
 * unchanged, so the registered implementation does all the work. The synchronous methods return a
 * success flag. The Async methods return a string identifier, which is later passed to
 * GetConvertedSQLite or GetConvertedMdb along with a target filename.
 */
namespace ConvertMdbToSQLiteUnit {
    using DelphiUnityUnit;
    using ILogDataFacadeDelphiUnit;
    using System.Reflection.Emit;
    using Borland.Delphi.Units;
    using System.Data.SQLite;
    
    
    [Borland.Delphi.TUnitNameAttribute("ConvertMdbToSQLiteUnit")]
    public class TConvertMdbToSQLiteHelper {
        /// <summary>
        /// Values for the aDBType argument of the conversion methods.
        /// </summary>
        public const string JetDBType_AccountsManager = "accounts";

        public const string JetDBType_AssetRegister = "anl";

        /// <summary>
        /// Converts aFromDBFilename into aToDBFileName and returns the implementation's success
        /// flag.
        /// </summary>
        public static bool ConvertMdbToSQLite(string aFromDBFilename, string aToDBFileName, string aDBType) {
            bool result;
            ConvertMdbToSQLiteUnit.IConvertMdbToSQLite Temp_1 = ((ConvertMdbToSQLiteUnit.IConvertMdbToSQLite)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(ConvertMdbToSQLiteUnit.IConvertMdbToSQLite))));
            result = Temp_1.ConvertMdbToSQLite(aFromDBFilename, aToDBFileName, aDBType);
            return result;
        }

        /// <summary>
        /// Starts a conversion without a target file and returns the identifier that
        /// GetConvertedSQLite takes.
        /// </summary>
        public static string ConvertMdbToSQLiteAsync(string aFromDBFilename, string aDBType) {
            string result;
            ConvertMdbToSQLiteUnit.IConvertMdbToSQLite Temp_1 = ((ConvertMdbToSQLiteUnit.IConvertMdbToSQLite)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(ConvertMdbToSQLiteUnit.IConvertMdbToSQLite))));
            result = Temp_1.ConvertMdbToSQLiteAsync(aFromDBFilename, aDBType);
            return result;
        }

        /// <summary>
        /// Writes the result of a conversion started with ConvertMdbToSQLiteAsync to aToDBFilename,
        /// found by its identifier.
        /// </summary>
        public static bool GetConvertedSQLite(string aIdentifier, string aToDBFilename) {
            bool result;
            ConvertMdbToSQLiteUnit.IConvertMdbToSQLite Temp_1 = ((ConvertMdbToSQLiteUnit.IConvertMdbToSQLite)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(ConvertMdbToSQLiteUnit.IConvertMdbToSQLite))));
            result = Temp_1.GetConvertedSQLite(aIdentifier, aToDBFilename);
            return result;
        }

        /// <summary>
        /// Reverse conversion from SQLite to mdb; the result is the implementation's success flag.
        /// </summary>
        public static bool ConvertSQLiteToMdb(string aFromDBFilename, string aToDBFilename, string aDBType) {
            bool result;
            ConvertMdbToSQLiteUnit.IConvertMdbToSQLite Temp_1 = ((ConvertMdbToSQLiteUnit.IConvertMdbToSQLite)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(ConvertMdbToSQLiteUnit.IConvertMdbToSQLite))));
            result = Temp_1.ConvertSQLiteToMdb(aFromDBFilename, aToDBFilename, aDBType);
            return result;
        }

        /// <summary>
        /// Starts the reverse conversion and returns the identifier that GetConvertedMdb takes.
        /// </summary>
        public static string ConvertSQLiteToMdbAsync(string aFromDBFilename, string aDBType) {
            string result;
            ConvertMdbToSQLiteUnit.IConvertMdbToSQLite Temp_1 = ((ConvertMdbToSQLiteUnit.IConvertMdbToSQLite)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(ConvertMdbToSQLiteUnit.IConvertMdbToSQLite))));
            result = Temp_1.ConvertSQLiteToMdbAsync(aFromDBFilename, aDBType);
            return result;
        }

        /// <summary>
        /// Writes the result of a conversion started with ConvertSQLiteToMdbAsync to aToDBFilename,
        /// found by its identifier.
        /// </summary>
        public static bool GetConvertedMdb(string aIdentifier, string aToDBFilename) {
            bool result;
            ConvertMdbToSQLiteUnit.IConvertMdbToSQLite Temp_1 = ((ConvertMdbToSQLiteUnit.IConvertMdbToSQLite)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(ConvertMdbToSQLiteUnit.IConvertMdbToSQLite))));
            result = Temp_1.GetConvertedMdb(aIdentifier, aToDBFilename);
            return result;
        }
    }
}
