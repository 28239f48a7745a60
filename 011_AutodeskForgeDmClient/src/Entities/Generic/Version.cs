/*
 * A version node whose Urn is parsed from Id on each read; ItemUrn points to the item it belongs
 * to, and storage, derivative and thumbnail ids locate related content. StorageSize is nullable,
 * so a missing size stays distinct from zero.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Version : ForgeNamedNodeEntity, IForgeUrnEntity
    {
        public ForgeDmUrn Urn => ForgeDmUrn.FromString(Id);
        
        public string FileType { get; set; }

        public string MimeType { get; set; }

        public int VersionNumber { get; set; }

        public ForgeDmUrn ItemUrn { get; set; }

        public long? StorageSize { get; set; }

        public string StorageId { get; set; }
        
        public string StorageUrl { get; set; }

        public string DerivativesId { get; set; }

        public string ThumbnailsId { get; set; }
    }
}
