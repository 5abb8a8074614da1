/*
 * Holds the static field that keeps the class reference of TCyveviaMessageInterface.
 */
namespace WelvoDex
{
    public partial class TCyveviaMessageInterface
    {
        public partial class MetaTCyveviaMessageInterface
        {
            public static MetaTCyveviaMessageInterface Instance;
        }
    }
}
