/*
 * Adds to TRemFileOptions a nested MetaTRemFileOptions class that holds one shared static Instance
 * field.
 */
namespace RemFileOptionsUnit
{
    public partial class TRemFileOptions
    {
        public partial class MetaTRemFileOptions
        {
            public static MetaTRemFileOptions Instance;
        }
    }
}
