/*
 * Answers whether access is granted to an application module, optionally to a module within it.
 */
namespace Core
{
    public interface ILicenseService
    {
        bool HasAccess(string appModuleId);

        bool HasAccess(string appModuleId, string moduleId);
    }
}
