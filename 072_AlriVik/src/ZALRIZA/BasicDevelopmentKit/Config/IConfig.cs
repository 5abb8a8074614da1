namespace ZALRIZA.BasicDevelopmentKit.Config
{
    /// <summary>
    /// A settings class read from and written to the file its ConfigurationAttribute names;
    /// Default is used while that file is absent.
    /// </summary>
    public interface IConfig<T> where T : class, IConfig<T>, new()
    {
        T Default { get; }
    }
}
