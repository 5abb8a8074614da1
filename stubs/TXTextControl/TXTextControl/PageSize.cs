// Stand-in for TX Text Control's PageSize: a section's page size (twips).
namespace TXTextControl
{
    public class PageSize
    {
        public double Width { get; set; } = 12240;
        public double Height { get; set; } = 15840;
    }
}
