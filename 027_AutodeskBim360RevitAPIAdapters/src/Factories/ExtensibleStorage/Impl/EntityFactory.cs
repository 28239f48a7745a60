/*
 * Builds a new, empty Revit extensible-storage Entity for a given schema and returns it wrapped in
 * an EntityAdapter.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;
using Autodesk.Extensions;
using Autodesk.Revit.DB.ExtensibleStorage;
using Entity = Autodesk.Revit.DB.ExtensibleStorage.Entity;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage.Impl;

[ExcludeFromCodeCoverage]
public class EntityFactory : IEntityFactory
{
    public IEntity Create( ISchema schema )
    {
        Check.IsNotNull( schema, nameof( schema ) );

        // The schema is null-checked above, then unwrapped to a Revit Schema, which the Entity
        // constructor needs.
        var s = schema.ToRevit<Schema>();
        var instance = new Entity( s );

        return new EntityAdapter( instance );
    }
}
