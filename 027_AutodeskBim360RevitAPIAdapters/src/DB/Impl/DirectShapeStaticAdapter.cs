/*
 * Creates a new DirectShape in a document and returns it wrapped as an IDirectShape adapter.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class DirectShapeStaticAdapter : IDirectShapeStatic
{
    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    public IDirectShape CreateElement( IDocument document , IElementId elementId )
    {
        Check.IsNotNull( document, nameof( document ) );
        Check.IsNotNull( elementId, nameof( elementId ) );

        // Both adapters are unwrapped to their Revit types, and the id is passed through to Revit
        // unchanged.
        var instance = DirectShape.CreateElement( document.ToRevit<Document>(), elementId.ToRevit<ElementId>() );

        return new DirectShapeAdapter( instance );
    }
}
