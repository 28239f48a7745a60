/*
 * Fields to change on an item. Hidden and Reserved are nullable here, unlike Item's plain bools,
 * so each can stay unset.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class PatchItemRequest : ItemBasedRequest
    {
        public string DisplayName { get; set; }
        public bool? Hidden { get; set; }
        public bool? Reserved { get; set; }
        public PatchRequestExtension Extension { get; set; }
        public ForgeDmUrn ParentFolderUrn { get; set; }
    }
}
