/*
 * Three-state checklist answer where None, at zero, is the default value.
 */
namespace WeltaTix.Controls.Fundamentaldata.DocumentationGuide.Checklist.Model
{
    public enum CheckedStateEnum
    {
        None = 0,
        Yes = 1,
        No = 2
    }
}
