namespace MvCompanyDescriptionUnit
{
    /// <summary>The forms of one kind (e.g. the company description) that a file holds, in the order of its navigation tree.</summary>
    public interface ISortedFormMdGroupList
    {
        int FormCount { get; }

        AuditFormMdUnit.TAuditFormMd get_Forms(int Index);
    }
}
