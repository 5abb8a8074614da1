namespace MvAuditStep_NO_Unit.Units
{
    public sealed partial class MvAuditStep_NO_Unit
    {
        /// <summary>The audit version the Norwegian audit steps are numbered in: the program's major version.</summary>
        public static string GetAuditVersionNr()
        {
            return AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.MajorVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
