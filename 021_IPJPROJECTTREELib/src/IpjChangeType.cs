/*
 * Names seven change kinds, numbered 0 through 6, as a COM enumeration tied to its Guid.
 */
namespace IPJPROJECTTREELib
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("ACF88D20-9F55-11D4-9D7C-00C04F8EFDB5")]
    public enum IpjChangeType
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
