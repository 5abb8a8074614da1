namespace FileListFrameHelpClasses.Units
{
    /// <summary>The FileListFrameHelpClasses unit; its initialization has nothing to set up.</summary>
    public sealed class FileListFrameHelpClasses
    {
    }
}
