/*
 * Holds the four HTTP header names under which the values of an AcmSession are sent;
 * InvokeAcmSessionExtensions uses them when adding request headers.
 */
using JetBrains.Annotations;

namespace Autodesk.Http.DevPortal
    {
    [PublicAPI]
    public static class AcmConstants
        {
        public static readonly string AcmNamespaceHeader = "x-ads-acm-namespace";
        public static readonly string AcmCheckgroupsHeader = "x-ads-acm-check-groups";
        public static readonly string AcmGroupsHeader = "x-ads-acm-groups";
        public static readonly string AcmScopesHeader = "x-ads-acm-scopes";
        }
    }
