using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;
using Autodesk.Bim360.Revit.Issues.Shared;

namespace Autodesk.Bim360.Revit.Issues.Addin.Extensions
{
    /// <summary>
    /// A collection of extension methods related to the <see cref="IMultiServerService"/> class.
    /// </summary>
    public static class MultiServerServiceExtensions
    {
        /// <summary>
        /// Gets all of the registered RIA server ids.
        /// </summary>
        /// <param name="service">The MultiServerService.</param>
        /// <returns>A list of identifiers of all of the RIA MultiServers registered.</returns>
        public static IList<Guid> GetRegisteredRiaServerIds(this IMultiServerService service)
        {
            service = service ?? throw new ArgumentNullException(nameof(service));

            return service.GetRegisteredServerIds()
                .Where(x => service.GetServer(x).GetName() == Constants.RiaDrawingServerName)
                .ToList();
        }

        /// <summary>
        /// Removes a group of MultiServers.
        /// </summary>
        /// <param name="service">The MultiServerService.</param>
        /// <param name="serverIds">The ids of the MultiServers.</param>
        public static void RemoveServers(this IMultiServerService service, IList<Guid> serverIds)
        {
            service = service ?? throw new ArgumentNullException(nameof(service));
            serverIds = serverIds ?? throw new ArgumentNullException(nameof(serverIds));

            foreach (Guid id in serverIds)
            {
                service.RemoveServer(id);
            }
        }
    }
}
