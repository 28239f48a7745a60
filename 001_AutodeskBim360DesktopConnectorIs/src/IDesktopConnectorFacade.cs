/*
 * Declares the facade contract. It covers checking connector availability, looking up cloud file
 * properties by local paths or by permanent id triplets, and browsing folder contents from a root
 * item.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    public interface IDesktopConnectorFacade
    {
        bool IsDesktopConnectorAvailable();

        /// <summary>
        /// Marked obsolete, so callers get a compiler warning steering them to the by-path or
        /// by-permanent-id lookups.
        /// </summary>
        [Obsolete("Prefer GetFileForgePropertiesByFilePaths or GetFileForgePropertiesByPermanentId")]
        IReadOnlyDictionary<string, IFileForgeProperties> GetFileForgeProperties(IReadOnlyCollection<string> filePaths);

        IReadOnlyDictionary<string, IFileForgeProperties> GetFileForgePropertiesByFilePaths(IReadOnlyCollection<string> filePaths);

        IFileForgeProperties GetFileForgePropertiesByPermanentId(PermanentIdTriplet permanentIdTriplet);

        IEnumerable<IFileForgeProperties> GetFileForgePropertiesByPermanentIds(IEnumerable<PermanentIdTriplet> permanentIdTriplets);

        /// <summary>
        /// Overload of the triplet lookup whose input pairs carry caller-chosen string keys.
        /// Results come back as a string-keyed dictionary rather than a sequence.
        /// </summary>
        IReadOnlyDictionary<string, IFileForgeProperties> GetFileForgePropertiesByPermanentIds(IEnumerable<KeyValuePair<string, PermanentIdTriplet>> permanentIdTriplets);

        IEnumerable<IItemFacade> GetFolderContents(string relativePath);

        IItemFacade GetRootForProject(string accountId, string projectId);

        IItemFacade GetRoot();
    }
}
