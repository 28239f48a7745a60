/*
 * Maps a Revit View to the most specific adapter class it supports, testing each subclass before
 * the View base type.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Revit.DB;
using ViewSheetAdapter = Autodesk.Bim360.RevitAPI.Adapters.DB.Impl.ViewSheetAdapter;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;

[ExcludeFromCodeCoverage]
public class ViewFactory : IViewFactory
{
    public IView Create( View element )
    {
        // Null is rejected explicitly, which is why a document with no active view throws here.
        if ( element == null )
        {
            throw new ArgumentNullException( nameof( element ) );
        }

        // Order matters: ViewSheet, ViewPlan, ViewDrafting, ViewSection and View3D all derive from
        // View, so moving the View test earlier would send them all to the plain ViewAdapter.
        if ( element is ViewSheet )
        {
            return new ViewSheetAdapter( ( ViewSheet )element );
        }
        
        if ( element is ViewPlan )
        {
            return new ViewPlanAdapter( ( ViewPlan )element );
        }
        
        if ( element is ViewDrafting )
        {
            return new ViewDraftingAdapter( ( ViewDrafting )element );
        }
        
        if ( element is ViewSection )
        {
            return new ViewSectionAdapter( ( ViewSection )element );
        }
        
        if ( element is View3D )
        {
            return new View3DAdapter( ( View3D )element );
        }
        
        // Any other View subtype, for example a ViewSchedule, ends up here and gets the general
        // ViewAdapter.
        if ( element is View)
        {
            var v = ( View )element;
            return new ViewAdapter( v );
        }

        throw new ArgumentException( $"Underlying element must be an instance of {nameof( View )}", nameof( element ) );
    }
}
