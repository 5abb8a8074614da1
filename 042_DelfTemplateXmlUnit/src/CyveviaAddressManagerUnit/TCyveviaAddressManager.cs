using System.Collections.Generic;
using System;
using Borland.Delphi;
using Borland.Vcl;
using CyveviaAddressInterfaceUnit;
using CyveviaAddressUnit;
using CyveviaAddressFactoryUnit;

namespace CyveviaAddressManagerUnit
{
    /// <summary>
    /// The one list of address factories, by factory id. Units register theirs when they start and
    /// remove them when they finish; an address is made by the factory its id names.
    /// </summary>
    [TUnitName("CyveviaAddressManagerUnit")]
    public class TCyveviaAddressManager
    {
        private static TCyveviaAddressManager FInstance;
        private readonly Dictionary<string, TCyveviaAddressFactory> FFactories = new Dictionary<string, TCyveviaAddressFactory>();

        public static TCyveviaAddressManager GetInstance()
        {
            if (FInstance == null)
                FInstance = new TCyveviaAddressManager();
            return FInstance;
        }

        /// <summary>Registers Factory under its factory id, in place of one registered before under it.</summary>
        public void RegisterAddressFactory(TCyveviaAddressFactory Factory)
        {
            FFactories[Factory.GetFactoryId()] = Factory;
        }

        public void UnregisterAddressFactory(string FactoryId)
        {
            FFactories.Remove(FactoryId);
        }

        /// <summary>The factory registered under FactoryId; null when none is.</summary>
        public TCyveviaAddressFactory GetAddressFactory(string FactoryId)
        {
            TCyveviaAddressFactory Result;
            FFactories.TryGetValue(FactoryId, out Result);
            return Result;
        }

        /// <summary>
        /// The address saved in the node (ICyveviaAddress.SaveToXmlNode), made by the factory its
        /// id names; an exception when no factory is registered under that id.
        /// </summary>
        public ICyveviaAddress GetAddress(IXMLNode Node)
        {
            string FactoryId = Convert.ToString(Node.GetAttribute(TCyveviaAddress.cFactoryAttribute)) ?? "";
            TCyveviaAddressFactory Factory = GetAddressFactory(FactoryId);
            if (Factory == null)
                throw new InvalidOperationException("No address factory registered for \"" + FactoryId + "\"");
            ICyveviaAddress Result = Factory.NewAddress();
            Result.LoadFromXmlNode(Node);
            return Result;
        }

        static TCyveviaAddressManager()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CyveviaAddressManagerUnit).TypeHandle);
        }
    }
}
