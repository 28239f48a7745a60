/*
 * Common input for creating a version in a project: parent item URN, name, storage URN, refs and
 * workflow. The type parameter sets the shape of Extension, so the subclasses differ only in what
 * Extension can carry.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public abstract class BaseCreateVersionRequest<TVersionRequestExtension> : ProjectBasedRequest
    {
        public ForgeDmUrn ParentItemUrn { get; set; }

        public string Name { get; set; }

        public string StorageUrn { get; set; }

        public TVersionRequestExtension Extension { get; set; }

        public IEnumerable<CreateVersionRef> Refs { get; set; }
        
        public Workflow Workflow { get; set; }
    }
}
