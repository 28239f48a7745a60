/*
 * Wraps a Revit ControlledApplication as IControlledApplication, forwarding journal comments and
 * the version number and re-raising Revit's DocumentOpened event with adapted arguments.
 * Subscribers are kept in a private delegate. One handler attached to the Revit instance turns
 * each Revit event argument into an adapter, with its Document obtained through the document
 * cache, and then invokes that delegate.
 */
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;
using System;
using System.Diagnostics.CodeAnalysis;
using DB = Autodesk.Revit.ApplicationServices;
using RevitDB = Autodesk.Revit.DB;
using RevitDBEvents = Autodesk.Revit.DB.Events;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// IControlledApplicationAdapter is an adapter class for the Revit ControlledApplication class.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ControlledApplicationAdapter : RevitAdapter<DB.ControlledApplication>, IControlledApplication
	{
		private EventHandler<IDocumentOpenedEventArgs> _documentOpened;
		private readonly AdapterCache<RevitDB.Document, IDocument> _documentAdapterCache;
		/// <summary>
		/// Supplies the adapted event arguments passed to DocumentOpened subscribers.
		/// </summary>
		private readonly AdapterCache<RevitDBEvents.DocumentOpenedEventArgs, IDocumentOpenedEventArgs> _documentOpenedEventArgsAdapterCache;

		public ControlledApplicationAdapter(DB.ControlledApplication instance) : base(instance)
		{
			_documentAdapterCache = new AdapterCache<RevitDB.Document, IDocument>(d => new DocumentAdapter(d));
			// Each event-args adapter gets its document from _documentAdapterCache rather than
			// from a new DocumentAdapter built here.
			_documentOpenedEventArgsAdapterCache = new AdapterCache<RevitDBEvents.DocumentOpenedEventArgs, IDocumentOpenedEventArgs>(doea => new DocumentOpenedEventArgsAdapter(_documentAdapterCache.GetOrAdd(doea.Document)));
		}
		public event EventHandler<IDocumentOpenedEventArgs> DocumentOpened
		{
			add
			{
				// Removing before adding keeps a single InstanceOnDocumentOpened subscription on
				// Revit however many handlers are added; otherwise subscribers would be called
				// once per add.
				Instance.DocumentOpened -= InstanceOnDocumentOpened;
				Instance.DocumentOpened += InstanceOnDocumentOpened;
				_documentOpened += value;
			}
			remove
			{
				_documentOpened -= value;
				// Revit is detached only when the last subscriber leaves and the delegate becomes
				// null.
				if (_documentOpened is null) { Instance.DocumentOpened -= InstanceOnDocumentOpened; }
			}
		}
		private void InstanceOnDocumentOpened(object sender, RevitDBEvents.DocumentOpenedEventArgs e)
		{
			// The sender is passed through unchanged as the Revit object, not an adapter.
			_documentOpened?.Invoke(sender, _documentOpenedEventArgsAdapterCache.GetOrAdd(e));
		}
		public void WriteJournalComment(string comment, bool timeStamp)
		{
			Instance.WriteJournalComment(comment, timeStamp);
		}
		public string VersionNumber => Instance.VersionNumber;
	}
}
