namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>A section found by the engine and the environment (its Meta) to run commands in.</summary>
    public class SectionEnv
    {
        public Section section;
        public object env;

        public SectionEnv(Section section, object env)
        {
            this.section = section;
            this.env = env;
        }
    }
}
