/*
 * Declares an empty sealed class in the component's Units namespace.
 */
namespace GraphNetFrameComponent.Units
{
  public sealed class GraphNetFrameComponent
  {
  }
}
