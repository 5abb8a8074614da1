/*
 * A dictionary from integer keys to FrameworkElement3D objects; it adds no members.
 */
using System.Collections.Generic;

namespace C1.WPF.C1Chart
{
	internal class SeriesCache : Dictionary<int, FrameworkElement3D>
	{
	}
}
