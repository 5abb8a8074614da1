namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>Work the engine runs once evaluation is switched back on.</summary>
    public interface IRunnable
    {
        void run();
    }
}
