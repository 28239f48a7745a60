/*
 * Moves the item at ItemUrn into the folder at DestinationFolderUrn.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class MoveItemRequest : ItemBasedRequest
    {
        public ForgeDmUrn DestinationFolderUrn { get; set; }
    }
}
