/*
 * Wraps a Revit Document behind IDocument, exposing its flags, paths, cloud identifiers, element
 * lookup and image export as adapter types. It also relays five native close and save events to
 * IDocument subscribers. Each public event keeps its own delegate field. Adding a subscriber hooks
 * a private sink onto the native event, and that sink builds an adapter args object around this
 * DocumentAdapter and invokes the field. A sink is unhooked when its last subscriber leaves or
 * when Dispose runs. Elements found by lookup pass through CreateAdapter, which picks the adapter
 * class.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;
using Autodesk.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Element = Autodesk.Revit.DB.Element;
using ViewSheetAdapter = Autodesk.Bim360.RevitAPI.Adapters.DB.Impl.ViewSheetAdapter;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public sealed class DocumentAdapter : RevitAdapter<Document>, IDocument
{
    #region Private Members

    /// <summary>
    /// One factory per document adapter, used only to turn the active view into the right view
    /// adapter.
    /// </summary>
    private readonly IViewFactory _viewFactory = new ViewFactory();
    /// <summary>
    /// Subscriber lists for the public events. Each stays null until a handler is added and returns
    /// to null once the last one is removed, which is exactly what the remove accessors test.
    /// </summary>
    private          EventHandler<IDocumentClosingEventArgs> _documentClosing;
    private          EventHandler<IDocumentSavingEventArgs>  _documentSaving;
    private          EventHandler<IDocumentSavingAsEventArgs> _documentSavingAs;
    private          EventHandler<IDocumentSavedEventArgs> _documentSaved;
    private          EventHandler<IDocumentSavedAsEventArgs> _documentSavedAs;

    #endregion

    public DocumentAdapter( Document instance ) : base( instance )
    {
    }

    /// <summary>
    /// Goes through ViewFactory.Create, which throws ArgumentNullException when the document has no
    /// active view. Every read builds a new adapter.
    /// </summary>
    public IView ActiveView => _viewFactory.Create( Instance.ActiveView );
    public bool  IsValidObject => Instance.IsValidObject;
    public bool  IsDetached => Instance.IsDetached;
    public bool  IsLinked => Instance.IsLinked;
    public bool  IsModelInCloud => Instance.IsModelInCloud;
    public bool  IsWorkshared => Instance.IsWorkshared;
    public string PathName => Instance.PathName;
    public string Title => Instance.Title;
    public IPhaseArray Phases => new PhaseArrayAdapter( Instance.Phases );

    #region IDisposable Implementation

    /// <summary>
    /// Detaches all five sinks whether or not anyone subscribed. The subscriber fields are left
    /// intact, so a handler added afterwards hooks its native event again.
    /// </summary>
    public void Dispose()
    {
        Instance.DocumentClosing -= InstanceOnDocumentClosing;
        Instance.DocumentSaving -= InstanceOnDocumentSaving;
        Instance.DocumentSavingAs -= InstanceOnDocumentSavingAs;
        Instance.DocumentSaved -= InstanceOnDocumentSaved;
        Instance.DocumentSavedAs -= InstanceOnDocumentSavedAs;
    }

    #endregion

    #region Event Declaration

    public event EventHandler<IDocumentClosingEventArgs> DocumentClosing
    {
        add
        {
            // Unhook first in case we never fired
            Instance.DocumentClosing -= InstanceOnDocumentClosing;
            // Since the sink was removed just above, it ends up registered once, so each native
            // event runs it a single time however many subscribers have been added.
            Instance.DocumentClosing += InstanceOnDocumentClosing;
            _documentClosing += value;
        }

        remove
        {
            _documentClosing -= value;

            // Unhook if we don't need it any more in case a subscriber doesn't always clean up after itself
            if ( _documentClosing == null )
            {
                Instance.DocumentClosing -= InstanceOnDocumentClosing;
            }
        }
    }

    public event EventHandler<IDocumentSavedEventArgs> DocumentSaved
    {
        add
        {
            // Unhook first in case we never fired
            Instance.DocumentSaved -= InstanceOnDocumentSaved;
            Instance.DocumentSaved += InstanceOnDocumentSaved;
            _documentSaved += value;
        }
        remove
        {
            _documentSaved -= value;
            // Delegate removal yields null once the last handler is gone; only then is the native
            // sink dropped.
            if ( _documentSaved == null )
            {
                Instance.DocumentSaved -= InstanceOnDocumentSaved;
            }
        }
    }
    
    public event EventHandler<IDocumentSavedAsEventArgs> DocumentSavedAs
    {
        add
        {
            // Removing before adding, as for the other events, keeps one registration of the sink
            // on the native event.
            Instance.DocumentSavedAs -= InstanceOnDocumentSavedAs;
            Instance.DocumentSavedAs += InstanceOnDocumentSavedAs;
            _documentSavedAs += value;
        }
        remove
        {
            _documentSavedAs -= value;
            if ( _documentSavedAs == null )
            {
                Instance.DocumentSavedAs -= InstanceOnDocumentSavedAs;
            }
        }
    }
    
    public event EventHandler<IDocumentSavingEventArgs> DocumentSaving
    {
        add
        {
            // Unhook first in case we never fired
            Instance.DocumentSaving -= InstanceOnDocumentSaving;
            Instance.DocumentSaving += InstanceOnDocumentSaving;
            _documentSaving += value;
        }
        remove
        {
            _documentSaving -= value;
            if ( _documentSaving == null )
            {
                Instance.DocumentSaving -= InstanceOnDocumentSaving;
            }
        }
    }
    
    public event EventHandler<IDocumentSavingAsEventArgs> DocumentSavingAs
    {
        add
        {
            // Same remove-then-add pairing, so repeated subscriptions never stack duplicate sinks.
            Instance.DocumentSavingAs -= InstanceOnDocumentSavingAs;
            Instance.DocumentSavingAs += InstanceOnDocumentSavingAs;
            _documentSavingAs += value;
        }
        remove
        {
            _documentSavingAs -= value;
            if ( _documentSavingAs == null )
            {
                Instance.DocumentSavingAs -= InstanceOnDocumentSavingAs;
            }
        }
    }

    #endregion

    public IModelPath GetCloudModelPath()
    {
        try
        {
            var mp = Instance.GetCloudModelPath();
            return new ModelPathAdapter( mp );
        }
        catch ( InvalidOperationException e )
        {
            // The new exception carries only the message of the caught one; it is not attached as
            // the inner exception. Exception types other than InvalidOperationException pass
            // through unchanged.
            throw new InvalidOperationException( e.Message );
        }
    }

    public IElement GetElement( string uniqueId )
    {
        // A uniqueId with no matching element gives null, which CreateAdapter returns as null.
        var instance = Instance.GetElement( uniqueId );
        return CreateAdapter( instance );
    }

    public IElement GetElement( IElementId elementId )
    {
        // The id must be present before it is unwrapped to a Revit ElementId.
        Check.IsNotNull( elementId, nameof( elementId ) );
        var instance = Instance.GetElement( elementId.ToRevit<ElementId>() );
        return CreateAdapter( instance );
    }

    public override int GetHashCode()
    {
        // Hashes the wrapped Document, so two adapters over the same Document, which Equals treats
        // as equal, hash alike.
        return Instance.GetHashCode();
    }

    public IUnits GetUnits()
    {
        return new UnitsAdapter( Instance.GetUnits() );
    }

    public string GetProjectId()
    {
        return Instance.GetProjectId();
    }

    public string GetHubId()
    {
        return Instance.GetHubId();
    }

    public string GetCloudModelUrn()
    {
        return Instance.GetCloudModelUrn();
    }

    public void ExportImage( IImageExportOptions options)
    {
        Check.IsNotNull( options, nameof( options ) );

        Instance.ExportImage( options.ToRevit<ImageExportOptions>() );
    }

    public override bool Equals( object? obj )
    {
        // Only another DocumentAdapter can be equal; an IDocument of any other class gives false
        // even when it wraps the same Document.
        if ( obj is not DocumentAdapter d )
        {
            return false;
        }

        var instance = d.ToRevit();

        return Instance.Equals( instance );
    }

    #region Private Implementation details

    #region Event Sinks

    private void InstanceOnDocumentClosing( object sender , DocumentClosingEventArgs e )
    {
        // The native args e are not forwarded. The adapter args wrap this document adapter, and
        // the sender is passed on unchanged.
        var e2 = new DocumentClosingEventArgsAdapter( this );
        // The null-conditional call skips invocation if every subscriber has left before the
        // native event reached this sink.
        _documentClosing?.Invoke( sender,e2 );
    }
    private void InstanceOnDocumentSaving( object sender , DocumentSavingEventArgs e )
    {
        var e2 = new DocumentSavingEventArgsAdapter( this );
        _documentSaving?.Invoke( sender,e2 );
    }
    private void InstanceOnDocumentSavingAs( object sender , DocumentSavingAsEventArgs e )
    {
        var e2 = new DocumentSavingAsEventArgsAdapter( this );
        _documentSavingAs?.Invoke( sender,e2 );
    }
    private void InstanceOnDocumentSaved( object sender , DocumentSavedEventArgs e )
    {
        var e2 = new DocumentSavedEventArgsAdapter( this );
        _documentSaved?.Invoke( sender,e2 );
    }
    private void InstanceOnDocumentSavedAs( object sender , DocumentSavedAsEventArgs e )
    {
        var e2 = new DocumentSavedAsEventArgsAdapter( this );
        _documentSavedAs?.Invoke( sender,e2 );
    }

    #endregion
    
    /// <summary>
    /// Material is tested first so materials get their own adapter. A null element fails both tests
    /// and yields null, which GetElement returns even though its declared type is non-nullable.
    /// </summary>
    private IElement? CreateAdapter( Element element )
    {
        if ( element is Material material )
        {
            return new MaterialAdapter( material );
        }
        
        return element is not null
                   ? new ElementAdapter( element )
                   : null;
    }

    #endregion
}
