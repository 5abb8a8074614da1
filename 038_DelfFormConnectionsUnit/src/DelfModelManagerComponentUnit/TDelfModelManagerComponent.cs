/*
 * Declares a subclass that adds no members, so it inherits all behavior from its base component
 * unchanged.
 */
namespace DelfModelManagerComponentUnit {
    public class TDelfModelManagerComponent : CYVEVIAModelManagerComponentUnit.TMEPModelManagerComponent {
    }
}
