/*
 * Moves the folder at FolderUrn into the folder at DestinationFolderUrn.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class MoveFolderRequest : FolderBasedRequest
    {
        public ForgeDmUrn DestinationFolderUrn { get; set; }
    }
}
