// Stand-in for Cyvevia.Utils.Mithrandir's DeployEnvironment: the environment a certificate reader works against.
namespace Cyvevia.Utils.Mithrandir
{
    public enum DeployEnvironment
    {
        SERVICE
    }
}
