/*
 * Copies an AcmSession's namespace, check-groups and groups values onto the request as the three
 * ACM headers. A null session returns the invoke step unchanged.
 */
namespace Autodesk.Http.Fluent
{
    public static class InvokeAcmSessionExtensions
    {
        public static IInvoke WithAcmSession(this IInvoke invoke, AcmSession acmSession)
        {
            if (acmSession != null)
            {
                return invoke
                    .WithHeader(Constants.AcmNamespaceHeader, acmSession.Namespace)
                    .WithHeader(Constants.AcmCheckgroupsHeader, acmSession.CheckGroups)
                    .WithHeader(Constants.AcmGroupsHeader, acmSession.Groups);
            }
            return invoke;
        }
    }
}
