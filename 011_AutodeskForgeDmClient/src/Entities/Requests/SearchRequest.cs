/*
 * Searches under a folder using string key and value pairs, with an optional page number.
 */
using System.Collections.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class SearchRequest : FolderBasedRequest
    {
        public Dictionary<string,string> SearchStrings { get; set; }  
       
        public int? PageNumber { get; set; }
    }
}
