/*
 * Reports the Sru row attribute feature as off: FeatureEnabled always returns false.
 */
using SruRowAttributeUnit;

namespace CyveviaHelpers
{
    public class DelphiSruRowAttributeFeature: ISruRowAttributeFeature
    {
        public bool FeatureEnabled()
        {
            return false;
        }
    }
}
