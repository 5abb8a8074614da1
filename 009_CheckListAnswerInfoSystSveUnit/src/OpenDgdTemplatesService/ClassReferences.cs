/*
 * Holds the shared class reference of the open dgd templates service.
 */
namespace OpenDgdTemplatesService
{
    public partial class TOpenDgdTemplatesService
    {
        public partial class MetaTOpenDgdTemplatesService
        {
            public static MetaTOpenDgdTemplatesService Instance;
        }
    }
}
