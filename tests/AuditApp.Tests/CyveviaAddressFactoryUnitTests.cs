/*
 * Checks that the plug-in's RegisterAddress puts a TMvCyveviaAddressFactory under the id "MV" into
 * the address manager singleton, and that this factory makes addresses reporting that id. The
 * factory is unregistered before and after, so the lookup comes from the plug-in alone and the
 * shared manager is left without it.
 */
using CyveviaAddressFactoryUnit;
using CyveviaAddressInterfaceUnit;
using CyveviaAddressManagerUnit;
using MvCyveviaAddressFactoryUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>056's address plug-in registers the model address factory with the address manager.</summary>
    public class CyveviaAddressFactoryUnitTests
    {
        [Fact]
        public void RegisteredAddressPluginResolvesModelAddresses()
        {
            TCyveviaAddressManager Manager = TCyveviaAddressManager.GetInstance();
            Manager.UnregisterAddressFactory(TMvCyveviaAddressFactory.cFactoryId);
            Assert.Null(Manager.GetAddressFactory("MV"));

            IRegisterAddressPlugin Plugin = new TMvCyveviaAddressPlugin();
            Plugin.RegisterAddress();

            TCyveviaAddressFactory Factory = Manager.GetAddressFactory("MV");
            Assert.IsType<TMvCyveviaAddressFactory>(Factory);
            // A null frame argument is expected to give a null frame, not an exception.
            Assert.Null(Factory.GetAddressFrame(null));
            ICyveviaAddress Address = Factory.NewAddress();
            Assert.Equal("MV", Address.GetFactoryId());
            Assert.IsType<TMvCyveviaAddress>(Address.GetAsObject());

            Manager.UnregisterAddressFactory("MV");
            Assert.Null(Manager.GetAddressFactory("MV"));
        }
    }
}
