/*
 * Carries per-call values that derived request types inherit: impersonation identities, a request
 * id, a caching flag and extra properties.
 */
using System.Collections.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class BaseRequest
    {
        public string ImpersonatedClientId { get; set; }
        public string ImpersonatedUserId { get; set; }
        public string RequestId { get; set; }

        public bool IgnoreImpersonatedUserIdOnCaching { get; set; }

        public IDictionary<string, object> Properties { get; set; }
    }
}
