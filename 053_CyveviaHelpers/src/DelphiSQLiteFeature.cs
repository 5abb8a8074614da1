/*
 * Reports the SQLite feature as off: FeatureEnabled always returns false.
 */
using SQLiteFeatureUnit;

namespace CyveviaHelpers
{
    public class DelphiSQLiteFeature : ISQLiteFeature
    {
        public bool FeatureEnabled()
        {
            return false;
        }
    }
}
