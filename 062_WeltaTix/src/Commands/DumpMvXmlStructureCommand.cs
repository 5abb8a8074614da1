using AuditFormMdUnit;
using DataModelTypes;
using MvNavigationTreeUnit;
using System.Windows;
using System.Windows.Controls;
using WeltaTix.Properties;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Dump the model structure to file 
    /// </summary>
    class DumpMvXmlStructureCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public DumpMvXmlStructureCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            // The active storage unit is passed without a null check.
            TAuditFormMd.DumpModelToFile(App.auditApp.ActiveStorageUnit);
        }
    }

}
