/*
 * Describes a storage location to create for an uploaded file, pointing at either a folder or an
 * item as the target.
 */
using System;
using Autodesk.Forge.Dm.Client.Entities.Generic;


namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class CreateStorageRequest : ProjectBasedRequest
    {
        public ForgeDmUrn FolderUrn { get; set; }

        public ForgeDmUrn ItemUrn { get; set; }

        /// <summary>
        /// The file name of the file to upload.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Defaults to Folder, the enum's zero value, when left unset, so a caller targeting an
        /// item must set Item explicitly.
        /// </summary>
        public TargetType Type { get; set; }

        public enum TargetType
        {
            Folder = 0,
            Item
        }
    }
}
