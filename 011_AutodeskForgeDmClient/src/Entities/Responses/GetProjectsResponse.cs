/*
 * Holds one page of projects with paging parameters for the next, previous, first and last pages.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetProjectsResponse : JsonApiResponse
    {
        public IReadOnlyCollection<Project> Projects { get; set; }
        /// <summary>
        /// Each of the four pages may be absent, as on the first or last page.
        /// </summary>
        public PageParams NextPage { get; set; }
        public PageParams PreviousPage { get; set; }
        public PageParams FirstPage { get; set; }
        public PageParams LastPage { get; set; }
    }
}
