// Stand-in for the maker's host of a VCL form inside a WPF view (Cyvevia.Kernel): the view manager's view keeps a field of it and calls none of its members; no VCL window is hosted here.
namespace Cyvevia.Kernel.VclFormsWpfIntegration
{
    public class VclFormsHost
    {
    }
}
