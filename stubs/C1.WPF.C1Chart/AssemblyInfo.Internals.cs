// Stand-in: the C1 chart assembly opens its internals to its Extended assembly.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.C1Chart.Extended")]
