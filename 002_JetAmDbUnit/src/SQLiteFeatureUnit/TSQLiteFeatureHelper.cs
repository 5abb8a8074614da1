/*
 * Reports whether the SQLite feature is on by resolving ISQLiteFeature from the DelphiUnity
 * container at each call and returning its answer.
 */
namespace SQLiteFeatureUnit {
    using DelphiUnityUnit;
    
    
    [Borland.Delphi.TUnitNameAttribute("SQLiteFeatureUnit")]
    public class TSQLiteFeatureHelper {
        public static bool FeatureEnabled() {
            bool result = ((SQLiteFeatureUnit.ISQLiteFeature)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(SQLiteFeatureUnit.ISQLiteFeature)))).FeatureEnabled();
            return result;
        }
    }
}
