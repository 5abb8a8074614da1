/*
 * Creates renderer instances; GraphModule.Init calls it through its static field.
 */
namespace GraphDotNetImplementationAssembly
{
	public interface IGraphFactory
	{
		IGraphComponent NewGraphInstance();
	}
}
