/*
 * Wraps one DesktopConnectorService, created in the constructor, and exposes its calls through
 * adapter interfaces. Identifiers passed in are unwrapped to API types, and results are wrapped in
 * the matching adapter classes. Every query method shares that one service instance, and Dispose
 * releases it, so the adapter owns the service for its whole lifetime.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
    /// <summary>
    /// Service to call endpoints on the Autodesk Desktop Connector API
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal sealed class DesktopConnectorServiceAdapter : IDesktopConnectorServiceAdapter
    {
        /// <summary>
        /// Owned by this adapter: created in the constructor and released only in Dispose.
        /// </summary>
        private readonly DesktopConnectorService _service;

        public DesktopConnectorServiceAdapter()
        {
            _service = new DesktopConnectorService();
        }

        /// <summary>
        /// Reports availability by whether Discover completes. Any exception it throws, of any
        /// type, is swallowed and returned as false instead of being propagated.
        /// </summary>
        public bool IsAvailable()
        {
            try
            {
                _service.Discover();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public IEnumerable<IItemAdapter> GetFolderContents(IItemIdAdapter itemId)
        {
            var itemIdUnwrapped = itemId.Unwrap();
            // Select is deferred, so each ItemAdapter is built only as the caller enumerates.
            // Enumerating twice builds fresh wrappers around the same items.
            return _service.GetFolderContents(itemIdUnwrapped).Select(i => new ItemAdapter(i));
        }

        public IEnumerable<IDriveAdapter> GetDrives()
        {
            return _service.GetDrives().Select(d => new DriveAdapter(d));
        }

        public IEnumerable<IPropertyDefinitionAdapter> GetPropertyDefinitions(Guid driveId)
        {
            return _service.GetPropertyDefinitions(driveId).Select(pd => new PropertyDefinitionAdapter(pd));
        }

        public IEnumerable<IWorkspacePathToItemResultAdapter> GetItemsByWorkspacePaths(string[] paths)
        {
            return _service.GetItemsByWorkspacePaths(paths).Select(wp => new WorkspacePathToItemResultAdapter(wp));
        }

        public IPropertyValuesAdapter GetProperties(IItemIdAdapter[] itemIds, string[] requiredPropDefIds)
        {
            // Also deferred: the ids are unwrapped only when this sequence is enumerated, not at
            // this line.
            var itemIdsUnwrapped = itemIds.Select(i => i.Unwrap());
            return new PropertyValuesAdapter(_service.GetProperties(itemIdsUnwrapped, requiredPropDefIds));
        }
        
        public IEnumerable<IItemAdapter> GetItemsByRelativePaths(Guid driveId, string[] relativePaths)
        {
            return _service.GetItemsByRelativePaths(driveId, relativePaths).Select(i => new ItemAdapter(i));
        }
        
        public IEnumerable<IPermanentIdToItemResultAdapter> GetItemsByPermanentIds(IEnumerable<string> permanentIds)
        {
            return _service.GetItemsByPermanentIds(permanentIds).Select(i => new PermanentIdToItemResultAdapter(i));
        }

        public void Dispose()
        {
            _service?.Dispose();
        }
    }
}
