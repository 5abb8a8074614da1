/*
 * Implements IAccountsManagerWorkerThreadFeature with an in-memory flag: FeatureEnabled reports
 * the flag and SetFeatureEnabled changes it. RegisterInUnity creates one instance with the given
 * starting value and registers it through RegisterTypeAsSingelton as the singleton for that
 * interface.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using SoldaTro;
using DelphiUnityUnit;
using AccountsManagerInterfaceUnit;

namespace AccountsManagerWorkerThreadUnit
{
    public class TAccountsManagerWorkerThreadFeatureMock : IAccountsManagerWorkerThreadFeature
    {
        internal bool FFeatureEnabled;

        public static void RegisterInUnity(bool aDefaultEnabled)
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IAccountsManagerWorkerThreadFeature), new TAccountsManagerWorkerThreadFeatureMock(aDefaultEnabled));
        }

        public TAccountsManagerWorkerThreadFeatureMock(bool aEnabled)
            : base()
        {
            this.FFeatureEnabled = aEnabled;
        }

        public void SetFeatureEnabled(bool aEnabled)
        {
            this.FFeatureEnabled = aEnabled;
        }

        public bool FeatureEnabled()
        {
            bool Result = this.FFeatureEnabled;
            return Result;
        }
    }
}
