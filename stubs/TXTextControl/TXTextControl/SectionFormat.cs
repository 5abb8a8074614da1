// Stand-in for TX Text Control's SectionFormat: a section's page format.
namespace TXTextControl
{
    public class SectionFormat
    {
        public PageSize PageSize { get; } = new PageSize();
        public PageMargins PageMargins { get; } = new PageMargins();
    }
}
