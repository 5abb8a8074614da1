/*
 * One entry of the list a TPostConnections builds: the post id, fixed at creation, and a
 * connection mark callers may change.
 */
namespace PostConnectionUnit
{
    /// <summary>A post and whether it is connected.</summary>
    [Borland.Delphi.TUnitName("PostConnectionUnit")]
    public class TPostConnection
    {
        public readonly string Post;
        public bool Checked;

        public TPostConnection(string Post, bool Checked)
        {
            this.Post = Post;
            this.Checked = Checked;
        }
    }
}
