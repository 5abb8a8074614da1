namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// Marks a model type that grids and data services handle.
    /// </summary>
    public interface IModel
    {
    }
}
