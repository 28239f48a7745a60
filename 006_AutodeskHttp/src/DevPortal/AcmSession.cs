/*
 * Carries the four values that WithAcmSession copies into ACM request headers.
 */
using JetBrains.Annotations;

namespace Autodesk.Http.DevPortal
    {
    [PublicAPI]
    public class AcmSession
        {
        public string Namespace { get; set; }
        public bool? CheckGroups { get; set; }
        public string Groups { get; set; }
        public string Scopes { get; set; }
        }
    }
