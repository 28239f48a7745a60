/*
 * Describes one download: its id, format, storage id and a signed URL for fetching the stored
 * content.
 */
using System;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Download
    {
        public string Id { get; set; }
        public string Format { get; set; }
        public string StorageId { get; set; }
        public Uri StorageSignedUrl { get; set; }
    }
}
