using Borland.Delphi;
using DelphiUnityUnit;

namespace SQLiteFeatureUnit
{
    /// <summary>
    /// The SQLite feature switch kept as a flag in memory (as TAccountsManagerWorkerThreadFeatureMock
    /// does for the worker thread), registered as the one ISQLiteFeature of the container.
    /// </summary>
    [TUnitName("SQLiteFeatureUnit")]
    public class TSQLiteFeatureMock : ISQLiteFeature
    {
        internal bool FFeatureEnabled;

        public static void RegisterInUnity(bool aDefaultEnabled)
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(ISQLiteFeature), new TSQLiteFeatureMock(aDefaultEnabled));
        }

        public TSQLiteFeatureMock(bool aEnabled)
        {
            FFeatureEnabled = aEnabled;
        }

        public void SetFeatureEnabled(bool aEnabled)
        {
            FFeatureEnabled = aEnabled;
        }

        public bool FeatureEnabled()
        {
            return FFeatureEnabled;
        }
    }
}
