using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using CyveviaAddressInterfaceUnit;

namespace CyveviaAddressFactoryUnit
{
    /// <summary>
    /// Makes the addresses of one kind, known by its factory id, and the frame or user control
    /// that edits them (null: none). Registered with TCyveviaAddressManager under its factory id.
    /// </summary>
    [TUnitName("CyveviaAddressFactoryUnit")]
    public abstract class TCyveviaAddressFactory
    {
        private readonly string FFactoryId;
        private readonly string FName;

        protected TCyveviaAddressFactory(string FactoryId, string Name)
        {
            FFactoryId = FactoryId;
            FName = Name;
        }

        public string GetFactoryId()
        {
            return FFactoryId;
        }

        public string GetName()
        {
            return FName;
        }

        /// <summary>A new address of this kind with its default values.</summary>
        public abstract ICyveviaAddress NewAddress();

        public virtual TFrame GetAddressFrame(Component Owner)
        {
            return null;
        }

        public virtual UserControl GetAddressUserControl()
        {
            return null;
        }

        static TCyveviaAddressFactory()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CyveviaAddressFactoryUnit).TypeHandle);
        }
    }
}
