/*
 * Converts data-management client Version entities into the shared Version type, one at a time or
 * as a whole sequence; the collection overload reuses the single-item mapping for each element.
 */
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;

namespace Autodesk.Bim360.Revit.Issues.Remote.Forge;

public static class EntityMappingExtensions
{
    public static Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities.Version ToShared(this global::Autodesk.Forge.Dm.Client.Entities.Generic.Version version)
    {
        if (version is null)
            throw new ArgumentNullException(nameof(version));

        return new Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities.Version
        {
            DisplayName = version.DisplayName,
            Id          = version.Id,
            ItemUrn     = version.ItemUrn.ResourceName,
            Name        = version.Name,
        };

    }

    public static IReadOnlyCollection<Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities.Version> ToShared(this IEnumerable<global::Autodesk.Forge.Dm.Client.Entities.Generic.Version> versions)
    {
        // ToList runs the mapping eagerly, so a null element throws ArgumentNullException here
        // rather than on later enumeration.
        return versions.Select(x => ToShared(x)).ToList().AsReadOnly();
    }
}
