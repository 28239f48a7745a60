/*
 * Adds the values of an ACM session to a fluent request as headers.
 */
using Autodesk.Extensions;
using Autodesk.Http.Fluent;

using JetBrains.Annotations;

namespace Autodesk.Http.Fluent
    {
    [PublicAPI]
    public static class InvokeAcmSessionExtensions
        {
        [PublicAPI]
        public static IInvoke WithAcmSession(this IInvoke invoke, DevPortal.AcmSession acmSession)
            {
            // A null session returns the invoke unchanged; otherwise all four values go to
            // WithHeader whatever they hold, with CheckGroups passed as a nullable bool.
            return acmSession != null
                ? invoke
                  .WithHeader(DevPortal.AcmConstants.AcmNamespaceHeader, acmSession.Namespace)
                  .WithHeader(DevPortal.AcmConstants.AcmCheckgroupsHeader, acmSession.CheckGroups)
                  .WithHeader(DevPortal.AcmConstants.AcmGroupsHeader, acmSession.Groups)
                  .WithHeader(DevPortal.AcmConstants.AcmScopesHeader, acmSession.Scopes)
                : invoke;
            }
        }
    }
