/*
 * Exposes the single folder returned by a folder lookup.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetFolderResponse: JsonApiResponse
    {
        public Folder Folder { get; set; }
    }
}
