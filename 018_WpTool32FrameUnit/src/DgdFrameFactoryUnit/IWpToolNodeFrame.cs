namespace DgdFrameFactoryUnit
{
    /// <summary>
    /// The frame of a text node (TWpTool32Frame); nothing calls a member through it.
    /// </summary>
    [Borland.Delphi.TUnitName("DgdFrameFactoryUnit")]
    public interface IWpToolNodeFrame
    {
    }
}
