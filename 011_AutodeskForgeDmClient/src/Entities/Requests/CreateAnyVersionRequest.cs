using System;
using System.Collections.Generic;
using System.Net.Http;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateAnyVersionRequest : ProjectBasedRequest
    {
        /// <summary>
        /// The URN of the item that will own the new version
        /// </summary>
        public ForgeDmUrn ParentItemUrn { get; set; }

        /// <summary>
        /// The display name of this Version
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// The version storage URN
        /// </summary>
        public string StorageUrn { get; set; }

        public RequestExtension Extension { get; set; }
        public PatchRequestExtension PatchExtension { get; set; }


        public string CopyFromProject { get; set; }
        public ForgeDmUrn CopyFromUrn { get; set; }
        public IEnumerable<CreateVersionRef> Refs { get; set; }
        public Workflow Workflow { get; set; }
    }
}
