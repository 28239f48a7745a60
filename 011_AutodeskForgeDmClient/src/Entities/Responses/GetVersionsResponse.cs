/*
 * Holds one page of versions with paging parameters for the next and previous pages.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;


namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetVersionsResponse : JsonApiResponse
    {
        public IReadOnlyCollection<Version> Versions { get; set; }

        public PageParams NextPage { get; set; }
        public PageParams PreviousPage { get; set; }
    }
}
