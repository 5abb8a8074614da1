// Stand-in for C1.WPF.C1Chart.ViewPlaneType of the C1 WPF chart assembly (vendor library, not served).

namespace C1.WPF.C1Chart
{
	internal enum ViewPlaneType { XY, XZ, YZ }
}
