/*
 * Adapts a Revit ControlledApplication so subscribers can listen for the document opened,
 * synchronizing-with-central and synchronized-with-central events through adapter interfaces. Each
 * public event keeps its own private delegate. The first add attaches one private handler to the
 * matching Revit event, and removing the last subscriber detaches it. When Revit raises the event,
 * the private handler turns the Revit event args into an adapter through a per-event AdapterCache
 * and invokes the private delegate with Revit's sender. All three caches build their document
 * adapters through a single shared document cache created in the constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Extensions;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;
using DocumentOpenedEventArgs = Autodesk.Revit.DB.Events.DocumentOpenedEventArgs;
using DocumentSynchronizedWithCentralEventArgs =
    Autodesk.Revit.DB.Events.DocumentSynchronizedWithCentralEventArgs;
using DocumentSynchronizingWithCentralEventArgs =
    Autodesk.Revit.DB.Events.DocumentSynchronizingWithCentralEventArgs;

namespace Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices.Impl
{
    [ExcludeFromCodeCoverage]
    public class ControlledApplicationAdapter : RevitAdapter<ControlledApplication>, IControlledApplication
    {
        /// <summary>
        /// There is one cache per Revit event-args type. Each is built in the constructor with a
        /// factory that wraps the args' Document through the shared document cache.
        /// </summary>
        private readonly AdapterCache<DocumentOpenedEventArgs, IDocumentOpenedEventArgs>
            _documentOpenedEventArgsAdapterCache;

        private readonly AdapterCache<DocumentSynchronizedWithCentralEventArgs, IDocumentSynchronizedWithCentralEventArgs
        > _documentSynchronizedWithCentralEventArgsAdapterCache;

        private readonly AdapterCache<DocumentSynchronizingWithCentralEventArgs,
            IDocumentSynchronizingWithCentralEventArgs> _documentSynchronizingWithCentralEventArgsAdapterCache;

        /// <summary>
        /// These hold the subscribers for the public events. Null means no subscriber, which is the
        /// signal the remove accessors use to detach from Revit.
        /// </summary>
        private EventHandler<IDocumentOpenedEventArgs>? _documentOpened;

        private EventHandler<IDocumentSynchronizedWithCentralEventArgs>? _documentSynchronizedWithCentral;

        private EventHandler<IDocumentSynchronizingWithCentralEventArgs>? _documentSynchronizingWithCentral;

        public ControlledApplicationAdapter( ControlledApplication instance ) : base( instance )
        {
            // This is a local rather than a field: only the three factory lambdas capture it, so
            // they all look up document adapters through this one cache object.
            var documentAdapterCache =
                new AdapterCache<Revit.DB.Document, IDocument>( d => new DocumentAdapter( d ) );
            _documentOpenedEventArgsAdapterCache = new AdapterCache<DocumentOpenedEventArgs, IDocumentOpenedEventArgs>(
                x => new DocumentOpenedEventArgsAdapter( documentAdapterCache.GetOrAdd( x.Document ) ) );

            _documentSynchronizingWithCentralEventArgsAdapterCache =
                new AdapterCache<DocumentSynchronizingWithCentralEventArgs, IDocumentSynchronizingWithCentralEventArgs>
                (
                    x => new DocumentSynchronizingWithCentralEventArgsAdapter(
                        documentAdapterCache.GetOrAdd( x.Document ) ) );

            _documentSynchronizedWithCentralEventArgsAdapterCache =
                new AdapterCache<DocumentSynchronizedWithCentralEventArgs,
                    IDocumentSynchronizedWithCentralEventArgs>(
                    x => new DocumentSynchronizedWithCentralEventArgsAdapter(
                        documentAdapterCache.GetOrAdd( x.Document ) ) );
        }

        /// <summary>
        /// This is read from the wrapped application on every access, not stored.
        /// </summary>
        public string VersionNumber => Instance.VersionNumber;

        public event EventHandler<IDocumentOpenedEventArgs>? DocumentOpened
        {
            add
            {
                // Removing before adding keeps exactly one copy of the Revit handler attached,
                // however many subscribers add themselves, and removing a handler that is not
                // attached does nothing. Without the removal, three subscribers would attach the
                // Revit handler three times, and each subscriber would then be called three times
                // per event.
                Instance.DocumentOpened -= InstanceOnDocumentOpened;
                Instance.DocumentOpened += InstanceOnDocumentOpened;
                _documentOpened += value;
            }
            remove
            {
                // Example: with subscribers A and B, removing A leaves B and the Revit handler
                // attached. Removing B then leaves null and detaches from Revit, so a later add
                // starts over.
                _documentOpened -= value;
                if( _documentOpened is null )
                {
                    Instance.DocumentOpened -= InstanceOnDocumentOpened;
                }
            }
        }

        public event EventHandler<IDocumentSynchronizingWithCentralEventArgs>? DocumentSynchronizingWithCentral
        {
            add
            {
                // This uses the same attach-once pattern as DocumentOpened, applied to the
                // synchronizing event.
                Instance.DocumentSynchronizingWithCentral -= InstanceOnDocumentSynchronizingWithCentral;
                Instance.DocumentSynchronizingWithCentral += InstanceOnDocumentSynchronizingWithCentral;
                _documentSynchronizingWithCentral += value;
            }
            remove
            {
                _documentSynchronizingWithCentral -= value;
                if( _documentSynchronizingWithCentral is null )
                {
                    Instance.DocumentSynchronizingWithCentral -= InstanceOnDocumentSynchronizingWithCentral;
                }
            }
        }

        public event EventHandler<IDocumentSynchronizedWithCentralEventArgs>? DocumentSynchronizedWithCentral
        {
            add
            {
                Instance.DocumentSynchronizedWithCentral -= InstanceOnDocumentSynchronizedWithCentral;
                Instance.DocumentSynchronizedWithCentral += InstanceOnDocumentSynchronizedWithCentral;
                _documentSynchronizedWithCentral += value;
            }
            remove
            {
                _documentSynchronizedWithCentral -= value;
                if( _documentSynchronizedWithCentral is null )
                {
                    Instance.DocumentSynchronizedWithCentral -= InstanceOnDocumentSynchronizedWithCentral;
                }
            }
        }

        public void WriteJournalComment( string comment, bool timeStamp )
        {
            Instance.WriteJournalComment( comment, timeStamp );
        }

        private void InstanceOnDocumentOpened( object? sender, DocumentOpenedEventArgs e )
        {
            // Because of the null-conditional call, the adapter argument is only built, and the
            // cache only touched, when at least one subscriber exists. Subscribers receive Revit's
            // sender object, not this adapter.
            _documentOpened?.Invoke( sender, _documentOpenedEventArgsAdapterCache.GetOrAdd( e ) );
        }

        private void InstanceOnDocumentSynchronizingWithCentral( object? sender,
                                                                 DocumentSynchronizingWithCentralEventArgs e )
        {
            _documentSynchronizingWithCentral?.Invoke( sender,
                _documentSynchronizingWithCentralEventArgsAdapterCache.GetOrAdd( e ) );
        }

        private void InstanceOnDocumentSynchronizedWithCentral( object? sender,
                                                                DocumentSynchronizedWithCentralEventArgs e )
        {
            _documentSynchronizedWithCentral?.Invoke( sender,
                _documentSynchronizedWithCentralEventArgsAdapterCache.GetOrAdd( e ) );
        }
    }
}
