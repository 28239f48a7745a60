/*
 * One reference to attach when creating a version: its target resource URN and an extension.
 */
using Autodesk.Forge.Dm.Client.Entities.Requests;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class CreateVersionRef
    {
        public ForgeDmUrn ResourceUrn { get; set; }

        public RequestExtension Extension { get; set; }
    }
}
