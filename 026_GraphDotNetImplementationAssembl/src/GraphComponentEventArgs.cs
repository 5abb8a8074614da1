/*
 * Defines the handler delegate and the event arguments that carry one IGraphComponent to handlers.
 */
using System;
namespace GraphDotNetImplementationAssembly
{
	public delegate void GraphComponentEventHandler(object sender, GraphComponentEventArgs e);

	public class GraphComponentEventArgs : EventArgs
	{
		public GraphComponentEventArgs(IGraphComponent graph)
		{
			Graph = graph;
		}
		public IGraphComponent Graph { get; set; }
	}
}
