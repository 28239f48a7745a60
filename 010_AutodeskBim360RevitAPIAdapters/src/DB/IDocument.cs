/*
 * Document abstraction. It raises save and close lifecycle events with adapter event data, and
 * exposes the active view, flags for cloud and workshared models, and the local path name.
 * Elements can be looked up by unique id string or by element id, and for cloud models it gives a
 * model path plus the project, hub and model URN identifiers. It is disposable.
 */
using System;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IDocument : IRevitAdapter, IDisposable
	{
		/// <summary>
		/// Each lifecycle event passes one of the Events adapter interfaces to its handlers, which
		/// carries the document.
		/// </summary>
		event EventHandler<IDocumentClosingEventArgs> DocumentClosing;
		event EventHandler<IDocumentSavingEventArgs> DocumentSaving;
		event EventHandler<IDocumentSavedEventArgs> DocumentSaved;
		event EventHandler<IDocumentSavingAsEventArgs> DocumentSavingAs;
		event EventHandler<IDocumentSavedAsEventArgs> DocumentSavedAs;

		IView ActiveView { get; }
		bool IsModelInCloud { get; }
		bool IsWorkshared { get; }

		IModelPath GetCloudModelPath();
		string PathName { get; }
		/// <summary>
		/// The two overloads look up an element either by its unique id string or by its element
		/// id.
		/// </summary>
		IElement GetElement(string uniqueId);
		IElement GetElement(IElementId elementId);

		string GetProjectId();
		string GetHubId();
		string GetCloudModelUrn();
	}
}
