/*
 * Wraps a Revit Document behind IDocument, exposing its cloud and workshare properties, element
 * lookup and five save and close events. Each public event keeps its own delegate field. Adding a
 * subscriber hooks a private handler onto the matching Revit event, and that handler re-raises the
 * event with the same sender and a new args adapter built from this adapter. When a field becomes
 * null again the Revit hook is dropped, and Dispose drops all five hooks at once. Element lookups
 * go through CreateAdapter, which picks the wrapper from the runtime type of the Revit element.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;
using Autodesk.Revit.DB;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public sealed class DocumentAdapter : RevitAdapter<Document>, IDocument
    {
        /// <summary>
        /// 	<para>Raised when the document is about to close.</para>
        /// </summary>
        public event EventHandler<IDocumentClosingEventArgs> DocumentClosing
        {
            add
            {
                // Removing before adding keeps at most one copy of the private handler on the
                // Revit event, because -= on an absent handler does nothing. With three
                // subscribers, Revit still calls InstanceOnDocumentClosing once per close, and the
                // local delegate passes it on to all three.
                Instance.DocumentClosing -= InstanceOnDocumentClosing;
                Instance.DocumentClosing += InstanceOnDocumentClosing;
                // The local field holds the real subscribers; the Revit event only ever sees the
                // single private handler.
                _documentClosing += value;
            }
            remove
            {
                _documentClosing -= value;
                // The field becomes null only after the last subscriber is removed, so the Revit
                // hook stays attached while anyone still listens. Removing a handler that was
                // never added leaves the field as it was.
                if (_documentClosing == null)
                {
                    Instance.DocumentClosing -= InstanceOnDocumentClosing;
                }
            }
        }


        /// <summary>
        /// 	<para>Raised immediately before a document is saved.</para>
        /// </summary>
        public event EventHandler<IDocumentSavingEventArgs> DocumentSaving
        {
            add
            {
                // Same detach-then-attach step as DocumentClosing, keeping one Revit hook for the
                // saving event.
                Instance.DocumentSaving -= InstanceOnDocumentSaving;
                Instance.DocumentSaving += InstanceOnDocumentSaving;
                _documentSaving += value;
            }
            remove
            {
                _documentSaving -= value;
                // The Revit saving hook is dropped only once no local subscriber remains.
                if (_documentSaving == null)
                {
                    Instance.DocumentSaving -= InstanceOnDocumentSaving;
                }
            }
        }


        /// <summary>
        /// 	<para>Raised immediately before a document is saved as a new document (using File Save As...).</para>
        /// </summary>
        public event EventHandler<IDocumentSavingAsEventArgs> DocumentSavingAs
        {
            add
            {
                // Same single-hook rule, applied to the save-as-in-progress event.
                Instance.DocumentSavingAs -= InstanceOnDocumentSavingAs;
                Instance.DocumentSavingAs += InstanceOnDocumentSavingAs;
                _documentSavingAs += value;
            }
            remove
            {
                _documentSavingAs -= value;
                if (_documentSavingAs == null)
                {
                    Instance.DocumentSavingAs -= InstanceOnDocumentSavingAs;
                }
            }
        }

        /// <summary>
        /// 	<para>Raised immediately after a document has been saved.</para>
        /// </summary>
        public event EventHandler<IDocumentSavedEventArgs> DocumentSaved
        {
            add
            {
                // Same single-hook rule, applied to the saved event.
                Instance.DocumentSaved -= InstanceOnDocumentSaved;
                Instance.DocumentSaved += InstanceOnDocumentSaved;
                _documentSaved += value;
            }
            remove
            {
                _documentSaved -= value;
                if (_documentSaved == null)
                {
                    Instance.DocumentSaved -= InstanceOnDocumentSaved;
                }
            }
        }

        /// <summary>
        /// 	<para>Raised immediately after a document has been saved as a new document (using File Save As...).</para>
        /// </summary>
        public event EventHandler<IDocumentSavedAsEventArgs> DocumentSavedAs
        {
            add
            {
                // Same single-hook rule, applied to the saved-as event.
                Instance.DocumentSavedAs -= InstanceOnDocumentSavedAs;
                Instance.DocumentSavedAs += InstanceOnDocumentSavedAs;
                _documentSavedAs += value;
            }
            remove
            {
                _documentSavedAs -= value;
                if (_documentSavedAs == null)
                {
                    Instance.DocumentSavedAs -= InstanceOnDocumentSavedAs;
                }
            }
        }

        /// <summary>
        /// One subscriber list per public event. A null field means no subscribers, and that is
        /// what each remove accessor tests before detaching from Revit.
        /// </summary>
        private EventHandler<IDocumentClosingEventArgs> _documentClosing;
        private EventHandler<IDocumentSavingEventArgs> _documentSaving;
        private EventHandler<IDocumentSavingAsEventArgs> _documentSavingAs;
        private EventHandler<IDocumentSavedEventArgs> _documentSaved;
        private EventHandler<IDocumentSavedAsEventArgs> _documentSavedAs;

        public DocumentAdapter(Document instance) : base(instance)
        {
        }

        /// <summary>
        /// Revit's args e are not passed on; subscribers receive a DocumentClosingEventArgsAdapter
        /// over this adapter. The ?. skips the call when the field is null.
        /// </summary>
        private void InstanceOnDocumentClosing(object sender, Autodesk.Revit.DB.Events.DocumentClosingEventArgs e)
        {
            _documentClosing?.Invoke(sender, new DocumentClosingEventArgsAdapter(this));
        }

        private void InstanceOnDocumentSaving(object sender, Autodesk.Revit.DB.Events.DocumentSavingEventArgs e)
        {
            _documentSaving?.Invoke(sender, new DocumentSavingEventArgsAdapter(this));
        }

        private void InstanceOnDocumentSavingAs(object sender, Autodesk.Revit.DB.Events.DocumentSavingAsEventArgs e)
        {
            _documentSavingAs?.Invoke(sender, new DocumentSavingAsEventArgsAdapter(this));
        }

        private void InstanceOnDocumentSaved(object sender, Autodesk.Revit.DB.Events.DocumentSavedEventArgs e)
        {
            _documentSaved?.Invoke(sender, new DocumentSavedEventArgsAdapter(this));
        }

        private void InstanceOnDocumentSavedAs(object sender, Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs e)
        {
            _documentSavedAs?.Invoke(sender, new DocumentSavedAsEventArgsAdapter(this));
        }

        /// <summary>
        /// A new ViewAdapter is built on every read, so two reads return different wrapper objects
        /// over the same view.
        /// </summary>
        public IView ActiveView => new ViewAdapter(Instance.ActiveView);

        /// <summary>
        /// Is this document already uploaded to cloud
        /// </summary>
        public bool IsModelInCloud => Instance.IsModelInCloud;

        /// <summary>
        /// Is this document workshared.
        /// </summary>
        public bool IsWorkshared => Instance.IsWorkshared;

        /// <summary>
        /// Returns the associated cloud path for this document.
        /// </summary>
        public IModelPath GetCloudModelPath()
        {
            try
            {
                // Revit's InvalidOperationException is rethrown as
                // System.InvalidOperationException with only its message, so callers can catch it
                // without referencing Revit exception types. The original exception is not
                // attached as an inner exception.
                return new ModelPathAdapter(Instance.GetCloudModelPath());
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException e)
            {
                throw new InvalidOperationException(e.Message);
            }
        }

        public string PathName => Instance.PathName;

        /// <summary>
        /// Only the Revit hooks are detached here; the local subscriber fields stay as they are. A
        /// later add on any event attaches its hook again.
        /// </summary>
        public void Dispose()
        {
            Instance.DocumentClosing -= InstanceOnDocumentClosing;
            Instance.DocumentSaving -= InstanceOnDocumentSaving;
            Instance.DocumentSavingAs -= InstanceOnDocumentSavingAs;
            Instance.DocumentSaved -= InstanceOnDocumentSaved;
            Instance.DocumentSavedAs -= InstanceOnDocumentSavedAs;
        }

        public IElement GetElement(string uniqueId)
        {
            var element = Instance.GetElement(uniqueId);
            // CreateAdapter returns null when Revit yields no element for this unique id.
            return CreateAdapter(element);
        }

        public IElement GetElement(IElementId elementId)
        {
            // The null check must run before elementId is unwrapped to a Revit ElementId.
            if (elementId == null)
            {
                throw new ArgumentNullException("elementId");
            }
            var element = Instance.GetElement(elementId.ToRevit<ElementId>());
            return CreateAdapter(element);
        }

        /// <summary>
        /// Only another DocumentAdapter can be equal. Two adapters are equal when their wrapped
        /// Documents are equal under Document.Equals, so separately created wrappers over one
        /// document compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var adapter = obj as DocumentAdapter;
            if (adapter == null)
            {
                return false;
            }
            var document = adapter.ToRevit();
            var result = Instance.Equals(document);
            return result;
        }

        public override int GetHashCode()
        {
            // The hash comes from the wrapped Document, matching Equals, so equal adapters land in
            // the same hash bucket.
            return Instance.GetHashCode();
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

        private IElement CreateAdapter(Element element)
        {
            // Material is tested first because a Material is also an Element; otherwise materials
            // would come back as plain ElementAdapters. The is test fails on null, so null falls
            // through to the final return.
            if (element is Material)
            {
                return new MaterialAdapter((Material)element);
            }
            else if (element != null)
            {
                return new ElementAdapter(element);
            }
            return null;
        }
    }
}
