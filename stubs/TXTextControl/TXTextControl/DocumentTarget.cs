// Stand-in for TX Text Control's DocumentTarget: a named target (bookmark) in the text.
namespace TXTextControl
{
    public class DocumentTarget
    {
        internal DocumentTarget(string TargetName)
        {
            this.TargetName = TargetName;
        }

        public string TargetName { get; }

        /// <summary>Text position of the target, counted from 1.</summary>
        public int Start { get; internal set; }
    }
}
