/*
 * Labels which document region a text part belongs to, defaulting to Undefined.
 */
namespace WpTextControlView
{
    public enum DocumentTextPartKind
    {
        Undefined,
        Header,
        Main,
        Footer
    }
}
