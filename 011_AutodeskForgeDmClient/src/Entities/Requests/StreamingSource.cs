/*
 * Describes a source to stream: whether it is a version, item or folder, its id, name and
 * derivative URN, and two download flags. LastModifiedTime is a plain string here, not a
 * DateTimeOffset.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class StreamingSource
    {
        public enum SourcesType
        {
            Versions,
            Items,
            Folders
        }

        public SourcesType Type { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public string LastModifiedTime { get; set; }

        public ForgeDmUrn DerivativeUrn { get; set; }
        
        public bool DownloadLinks { get; set; }
        
        public bool DownloadHost { get; set; }
    }
}
