/*
 * Wraps a Revit UIControlledApplication for creating ribbon tabs and panels, registering dockable
 * panes and reaching the controlled application. It also re-raises four Revit UI events as adapter
 * events. The constructor subscribes to the Revit events at once. Each private handler wraps the
 * sender in a new UIApplicationAdapter and the arguments in adapter types, then invokes the
 * matching public event. Dispose detaches these subscriptions. Until Dispose is called, the Revit
 * events keep references to this instance and keep calling its handlers.
 */
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters.Events;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using System;
using System.Diagnostics.CodeAnalysis;
using DB = Autodesk.Revit.UI;
using RevitDB = Autodesk.Revit.DB;
using RevitDBApp = Autodesk.Revit.ApplicationServices;
using RevitDBEvents = Autodesk.Revit.DB.Events;
using RevitUIEvents = Autodesk.Revit.UI.Events;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the Revit UIControlledApplication class.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UIControlledApplicationAdapter : RevitAdapter<DB.UIControlledApplication>, IUIControlledApplication, IDisposable
	{
		private readonly IEnumConverter _enumConverter;
		/// <summary>
		/// Supplies the view adapters passed to ViewActivated subscribers.
		/// </summary>
		private readonly AdapterCache<RevitDB.View, IView> _viewAdapterCache;
		/// <summary>
		/// Shared by both view events, so the activated and activating handlers obtain documents
		/// from the same cache.
		/// </summary>
		private readonly AdapterCache<RevitDB.Document, IDocument> _documentAdapterCache;
		/// <summary>
		/// Backs the ControlledApplication property, so its adapter, along with the DocumentOpened
		/// wiring inside it, comes from this cache rather than from a new object built per read.
		/// </summary>
		private readonly AdapterCache<RevitDBApp.ControlledApplication, IControlledApplication> _controlledApplicationCache;

		public UIControlledApplicationAdapter(DB.UIControlledApplication instance, IEnumConverter enumConverter) : base(instance)
		{
			_enumConverter = enumConverter;
			// Subscription happens whether or not anyone listens; the handlers use
			// null-conditional invokes, so events with no subscribers are dropped.
			Instance.Idling += HandleRevitIdling;
			Instance.ViewActivated += HandleViewActivated;
			Instance.ViewActivating += HandleViewActivating;
			Instance.DockableFrameVisibilityChanged += HandleDockableFrameVisibilityChanged;

			_viewAdapterCache = new AdapterCache<RevitDB.View, IView>(v => new ViewAdapter(v));
			_documentAdapterCache = new AdapterCache<RevitDB.Document, IDocument>(d => new DocumentAdapter(d));
			_controlledApplicationCache = new AdapterCache<RevitDBApp.ControlledApplication, IControlledApplication>(ca => new ControlledApplicationAdapter(ca));
		}

		#region Event Handling
		public event EventHandler<IIdlingEventArgs> Idling;
		public event EventHandler<IViewActivatedEventArgs> ViewActivated;
		public event EventHandler<IViewActivatingEventArgs> ViewActivating;
		public event EventHandler<IDockableFrameVisibilityChangedEventArgs> DockableFrameVisibilityChanged;
		#endregion

		public void CreateRibbonTab(string tabName)
		{
			Instance.CreateRibbonTab(tabName);
		}
		public IRibbonPanel CreateRibbonPanel(string tabName, string panelName)
		{
			return new RibbonPanelAdapter(Instance.CreateRibbonPanel(tabName, panelName));
		}
		public void RegisterDockablePane(IDockablePaneId issuesPaneId, string issuesPaneTitle, IDockablePaneProvider pane)
		{
			var pane1 = new DockablePaneProviderAdapter(pane, _enumConverter);
			// The id must be a DockablePaneIdAdapter or the cast throws. Revit receives the
			// provider wrapped so it can call SetupDockablePane with Revit data that is adapted
			// using _enumConverter.
			Instance.RegisterDockablePane(((DockablePaneIdAdapter)issuesPaneId).ToRevit(), issuesPaneTitle, pane1);
		}
		public IControlledApplication ControlledApplication => _controlledApplicationCache.GetOrAdd(Instance.ControlledApplication);

		#region Private Methods
		private void HandleRevitIdling(object sender, RevitUIEvents.IdlingEventArgs e)
		{
			// The sender is cast to UIApplication. A new adapter is built for every event, so
			// subscribers cannot match senders by reference across events.
			var revitDoc = (DB.UIApplication)sender;
			var doc = new UIApplicationAdapter(revitDoc);
			Idling?.Invoke(doc, new IdlingEventArgsAdapter(e));
		}
		private void HandleDockableFrameVisibilityChanged(object sender, RevitUIEvents.DockableFrameVisibilityChangedEventArgs e)
		{
			var revitDoc = (DB.UIApplication)sender;
			var doc = new UIApplicationAdapter(revitDoc);
			DockableFrameVisibilityChanged?.Invoke(doc, new DockableFrameVisibilityChangedEventArgsAdapter(e));
		}
		private void HandleViewActivated(object sender, RevitUIEvents.ViewActivatedEventArgs e)
		{
			var revitDoc = (DB.UIApplication)sender;
			var doc = new UIApplicationAdapter(revitDoc);
			// Both the current view and its document come from the caches before the event args
			// are built.
			var view = _viewAdapterCache.GetOrAdd(e.CurrentActiveView);
			var document = _documentAdapterCache.GetOrAdd(e.Document);
			ViewActivated?.Invoke(doc, new ViewActivatedEventArgsAdapter(view, document));
		}
		private void HandleViewActivating(object sender, RevitUIEvents.ViewActivatingEventArgs e)
		{
			var revitDoc = (DB.UIApplication)sender;
			var doc = new UIApplicationAdapter(revitDoc);
			var document = _documentAdapterCache.GetOrAdd(e.Document);
			ViewActivating?.Invoke(doc, new ViewActivatingEventArgsAdapter(document));
		}
		#endregion

		#region IDisposable Support
		private bool _disposedValue = false; // To detect redundant calls

		[ExcludeFromCodeCoverage]
		protected virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls return here, so Revit handlers are removed once.
			if (_disposedValue) { return; }
			if (disposing)
			{
				// Unsubscribes exactly the four handlers attached in the constructor.
				Instance.Idling -= HandleRevitIdling;
				Instance.ViewActivated -= HandleViewActivated;
				Instance.ViewActivating -= HandleViewActivating;
				Instance.DockableFrameVisibilityChanged -= HandleDockableFrameVisibilityChanged;
			}
			_disposedValue = true;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

	}
}
