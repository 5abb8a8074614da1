/*
 * Declares a parameterless callback type with no return value.
 */
namespace WeltaTix.AutoTest.Services
{
    public delegate void AutoTestCallbackDelegate();
}
