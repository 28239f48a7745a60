using System;

using System.Collections.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateStreamingRequest : ProjectBasedRequest
    {
        /// <summary>
        /// The name of the file to be created when the stream is persisted
        /// </summary>
        public String Filename { get; set; }

        /// <summary>
        /// Will this file be returned as a raw file or as a zip
        /// </summary>
        public FileType Filetype { get; set; }

        public DispositionValue Disposition { get; set; }

        public bool IgnoreNonConformingVersion { get; set; }

        /// <summary>
        /// The storages to combine to create the streaming file
        /// </summary>
        public IEnumerable<StreamingSource> Sources { get; set; }

        public bool IsCompositeRevitCloudModelToZip { get; set; }

        public enum FileType : int
        {
            Zip,
            Raw
        }

        public enum DispositionValue : int
        {
            Attachment
        }

    }
}
