/*
 * Adapts the host's startup UI application object so add-in code can work against interfaces.
 * Ribbon and dockable-pane calls pass straight through to the wrapped instance, with results and
 * arguments wrapped on the way. Host events reach private handlers, which cast the sender to the
 * host UI application and wrap it in a fresh UIApplicationAdapter that shares the view factory.
 * The handlers then wrap the event data and raise the matching public event. View and document
 * wrappers come from caches held for the adapter's lifetime, and Dispose detaches handlers from
 * the host instance once.
 */
using System;

using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices;
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters.Events;
using Autodesk.Extensions;

using Microsoft.Extensions.DependencyInjection;

using RevitDocument = Autodesk.Revit.DB.Document;
using RevitView = Autodesk.Revit.DB.View;
using RevitControlledApplication = Autodesk.Revit.ApplicationServices.ControlledApplication;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl
{
    [ExcludeFromCodeCoverage]
    public class UIControlledApplicationAdapter : RevitAdapter<Autodesk.Revit.UI.UIControlledApplication>, IUIControlledApplication
    {
        /// <summary>
        /// Handed to every UIApplicationAdapter the event handlers create, so every wrapped sender
        /// builds views with the same factory.
        /// </summary>
        private readonly IViewFactory _viewFactory;
        /// <summary>
        /// The view and document caches are shared by the view-event handlers, so host objects are
        /// wrapped through one cache per kind instead of anew in each handler.
        /// </summary>
        private readonly AdapterCache<RevitView, IView> _viewAdapterCache;
        private readonly AdapterCache<RevitDocument, IDocument> _documentAdapterCache;
        private readonly AdapterCache<RevitControlledApplication, IControlledApplication> _controlledApplicationCache;

        /// <summary>
        /// Set by the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool _disposedValue;

        public UIControlledApplicationAdapter(Autodesk.Revit.UI.UIControlledApplication instance, IViewFactory viewFactory) : base(instance)
        {
            _viewFactory = viewFactory;
            Instance.Idling += HandleRevitIdling;
            Instance.ViewActivated += HandleViewActivated;
            Instance.ViewActivating += HandleViewActivating;
            Instance.DockableFrameVisibilityChanged += HandleDockableFrameVisibilityChanged;

            _viewAdapterCache = new AdapterCache<RevitView, IView>(v => _viewFactory.Create(v));
            _documentAdapterCache = new AdapterCache<RevitDocument, IDocument>(d => new DocumentAdapter(d));
            _controlledApplicationCache = new AdapterCache<RevitControlledApplication, IControlledApplication>(ca => new ControlledApplicationAdapter(ca));
        }

        #region IUIControlledApplication implementation

        #region Events

        public event EventHandler<IIdlingEventArgs> Idling;
        public event EventHandler<IViewActivatedEventArgs> ViewActivated;
        public event EventHandler<IViewActivatingEventArgs> ViewActivating;

        public event EventHandler<IDockableFrameVisibilityChangedEventArgs> DockableFrameVisibilityChanged;

        #endregion

        /// <inheritdoc/>
        public void CreateRibbonTab(string tabName)
        {
            Instance.CreateRibbonTab(tabName);
        }

        /// <inheritdoc/>
        public IRibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            return new RibbonPanelAdapter(Instance.CreateRibbonPanel(tabName, panelName));
        }

        /// <inheritdoc/>
        public IRibbonPanel CreateRibbonPanel(string panelName)
        {
            return new RibbonPanelAdapter(Instance.CreateRibbonPanel(panelName));
        }

        /// <inheritdoc/>
        public void RegisterDockablePane(IDockablePaneId id, string title, IDockablePaneProvider provider)
        {
            // The id must be a DockablePaneIdAdapter, because any other IDockablePaneId
            // implementation makes this cast throw. The provider is wrapped so that the host can
            // call back into it.
            Instance.RegisterDockablePane(((DockablePaneIdAdapter)id).ToRevit(), title, new DockablePaneProviderAdapterIn(provider));
        }
        /// <inheritdoc/>
        public IControlledApplication ControlledApplication => _controlledApplicationCache.GetOrAdd(Instance.ControlledApplication);
        #endregion

        #region Private Event Handling Code

        private void HandleRevitIdling(object sender, Autodesk.Revit.UI.Events.IdlingEventArgs e)
        {
            Check.IsNotNull(sender, nameof(sender));
            // The cast assumes the host raises this event with its UI application as sender; any
            // other sender type throws InvalidCastException.
            var revitSender = (Autodesk.Revit.UI.UIApplication)sender;
            // A new wrapper is built on each event, so subscribers cannot rely on the sender being
            // the same object across events.
            var theApp = new UIApplicationAdapter(revitSender, _viewFactory);
            Idling?.Invoke(theApp, new IdlingEventArgsAdapter(e));
        }

        private void HandleDockableFrameVisibilityChanged(object sender, Autodesk.Revit.UI.Events.DockableFrameVisibilityChangedEventArgs e)
        {
            Check.IsNotNull(sender, nameof(sender));
            var revitSender = (Autodesk.Revit.UI.UIApplication)sender;
            var theApp = new UIApplicationAdapter(revitSender, _viewFactory);
            DockableFrameVisibilityChanged?.Invoke(theApp, new DockableFrameVisibilityChangedEventArgsAdapter(e));
        }

        private void HandleViewActivated(object sender, Autodesk.Revit.UI.Events.ViewActivatedEventArgs e)
        {
            Check.IsNotNull(sender, nameof(sender));
            var revitSender = (Autodesk.Revit.UI.UIApplication)sender;
            var theApp = new UIApplicationAdapter(revitSender, _viewFactory);
            // Wraps e.CurrentActiveView, which is the view that has just become active.
            var theActiveView = _viewAdapterCache.GetOrAdd(e.CurrentActiveView);
            var theDocument = _documentAdapterCache.GetOrAdd(e.Document);

            ViewActivated?.Invoke(theApp, new ViewActivatedEventArgsAdapter(theActiveView, theDocument));
        }

        private void HandleViewActivating(object sender, Autodesk.Revit.UI.Events.ViewActivatingEventArgs e)
        {
            Check.IsNotNull(sender, nameof(sender));
            var revitSender = (Autodesk.Revit.UI.UIApplication)sender;
            var theApp = new UIApplicationAdapter(revitSender, _viewFactory);
            // Only the wrapped document is forwarded to subscribers; nothing else from e reaches
            // ViewActivatingEventArgsAdapter.
            var theDocument = _documentAdapterCache.GetOrAdd(e.Document);
            ViewActivating?.Invoke(theApp, new ViewActivatingEventArgsAdapter(theDocument));
        }

        #endregion Private Event Handling Code

        #region IDisposable Code

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                // Handlers are detached only on the explicit Dispose path. A call with disposing
                // false just marks the object disposed.
                if (disposing)
                {
                    Instance.Idling -= HandleRevitIdling;
                    Instance.ViewActivated -= HandleViewActivated;
                    Instance.ViewActivating -= HandleViewActivating;
                    Instance.DockableFrameVisibilityChanged -= HandleDockableFrameVisibilityChanged;
                }

                _disposedValue = true;
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Code
    }
}
