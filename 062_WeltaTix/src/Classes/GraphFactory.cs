/*
 * Returns a new GraphComponent on every call, to code that knows only IGraphFactory.
 */
using GraphComponentAssembly;
using GraphDotNetImplementationAssembly;

namespace WeltaTix.Classes
{
  public class GraphFactory : IGraphFactory
  {
    public IGraphComponent NewGraphInstance()
    {
      return new GraphComponent();
    }
  }
}
