using System;
using System.Collections.Generic;
namespace Autodesk.Bim360.Revit.Issues.Addin.Background
{
    /// <summary>
    /// Service for initializing background tasks per document.
    /// </summary>
    public interface IBackgroundPerDocumentUpdater
    {
        /// <summary>
        /// Fetch the document urns and any other needed document data in the background.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="documentUrns">The document urns.</param>
        void StartBackgroundUpdate(Guid accountId, Guid projectId, IReadOnlyCollection<(string nameAndExtension, string urn)> documentUrns);
    }
}
