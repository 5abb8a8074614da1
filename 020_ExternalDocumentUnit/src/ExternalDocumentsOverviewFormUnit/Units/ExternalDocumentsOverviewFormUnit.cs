namespace ExternalDocumentsOverviewFormUnit.Units
{
    /// <summary>The ExternalDocumentsOverviewFormUnit unit; its initialization has nothing to set up.</summary>
    public sealed class ExternalDocumentsOverviewFormUnit
    {
    }
}
