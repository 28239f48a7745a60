/*
 * Generic base for element adapters. It wraps any Revit Element subtype and exposes its document,
 * id, name, bounding box, extensible-storage entities and phase ids as adapter types. Document
 * goes through a cache owned by this element adapter, while ids, boxes and entities are wrapped
 * anew on each call.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

/// <summary>
///     Adapter for native element class
/// </summary>
[ExcludeFromCodeCoverage]
public class ElementAdapterBase<TRevit> : RevitAdapter<TRevit>, IElement 
    where TRevit : Element
{

    private readonly AdapterCache<Document, IDocument> _documentAdapterCache;

    /// <inheritdoc />
    public ElementAdapterBase( TRevit instance ) : base( instance )
    {
        // The cache's factory wraps a Document in a DocumentAdapter. Because the cache is built
        // per element adapter, it is not shared between element adapters.
        _documentAdapterCache = new AdapterCache<Document, IDocument>( d => new DocumentAdapter( d ) );
    }

    /// <inheritdoc />
    public IDocument Document => _documentAdapterCache.GetOrAdd( Instance.Document );
    public IElementId Id => new ElementIdAdapter( Instance.Id );
    public bool IsValidObject => Instance.IsValidObject;
    public string Name { get => Instance.Name; set => Instance.Name = value; }

    /// <inheritdoc />
    public IBoundingBoxXYZ? get_BoundingBox( IView view )
    {
        // A null view is rejected with ArgumentNullException before it is unwrapped.
        if ( view is null )
        {
            throw new ArgumentNullException( nameof(view) );
        }
        var bb = Instance.get_BoundingBox( view.ToRevit<View>() );

        // Revit gives null when the element has no bounding box in that view; that null is
        // returned as is rather than wrapped.
        return bb is null ? null : new BoundingBoxXYZAdapter( bb );
    }

    public string UniqueId => Instance.UniqueId;

    #region ExtensibleStorage

    public Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.IEntity GetEntity( Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.ISchema schema )
    {
        if ( schema is null )
        {
            throw new ArgumentNullException( nameof(schema) );
        }

        var s = schema.ToRevit<Autodesk.Revit.DB.ExtensibleStorage.Schema>();
        // The entity returned by Revit is wrapped without any null or validity test.
        var entity = Instance.GetEntity( s );

        return new Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl.EntityAdapter(entity);
    }

    public void SetEntity( Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.IEntity entity )
    {
        if ( entity is null )
        {
            throw new ArgumentNullException( nameof(entity) );
        }
        // The adapter is unwrapped to a Revit Entity and stored on the element as given.
        var e = entity.ToRevit<Autodesk.Revit.DB.ExtensibleStorage.Entity>();
        Instance.SetEntity( e );
    }

    #endregion
    
    #region Phases

    /// <inheritdoc />
    public bool HasPhases()
    {
        return Instance.HasPhases();
    }

    /// <summary>
    /// Phase ids are read straight from Revit and wrapped fresh on each access, whether or not
    /// HasPhases is true.
    /// </summary>
    public IElementId CreatedPhaseId => new ElementIdAdapter( Instance.CreatedPhaseId );
    public IElementId DemolishedPhaseId => new ElementIdAdapter( Instance.DemolishedPhaseId );

    #endregion
}
