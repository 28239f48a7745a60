/*
 * Repeats IpjChangeType's names and numbers without a Guid, so casting between the two keeps
 * meaning.
 */
namespace IPJPROJECTTREELib
{
    public enum IpjChangeTypeEnum
    {
        kChangeUnchanged = 0,
        kChangeModified = 1,
        kChangePostSave = 6,
        kChangePreSave = 5,
        kChangeSorted = 4,
        kChangeDeleted = 3,
        kChangeAdded = 2
    }
}
