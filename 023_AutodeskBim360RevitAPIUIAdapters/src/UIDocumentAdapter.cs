/*
 * UIDocumentAdapter wraps a Revit UIDocument, exposing selection, the document and the active
 * view, with the view's adapter type picked by its runtime type. It also refreshes views and lists
 * open UI views. UIViewAdapter wraps each UIView, converting ids, rectangles and XYZ points
 * between adapter and Revit types. Getters build a new adapter on every call.
 */
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using Autodesk.Bim360.RevitAPIUI.Adapters.Selection;
using DB = Autodesk.Revit.UI;
using RevitDB = Autodesk.Revit.DB;
using RevitDBEvents = Autodesk.Revit.DB.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the Revit UIDocument class.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UIDocumentAdapter : RevitAdapter<DB.UIDocument>, IUIDocument
	{
		public UIDocumentAdapter(DB.UIDocument instance) : base(instance)
		{
		}
		public ISelection Selection => new SelectionAdapter(Instance.Selection);
		public IDocument Document
		{
			get
			{
				// Returns null instead of throwing when no Revit UIDocument is wrapped.
				if (Instance is null)
				{
					return null;
				}
				return new DocumentAdapter(Instance.Document);
			}
		}
		public IView ActiveView
		{
			get
			{
				var actv = Instance.ActiveView;
				// View3D is matched before the general View case, so 3D views get a View3DAdapter
				// and every other view a ViewAdapter.
				switch (actv)
				{
					case null:
						return null;
					case RevitDB.View3D active3D:
						return new View3DAdapter(active3D);
					case RevitDB.View active:
						return new ViewAdapter(active);
					default:
						throw new InvalidOperationException($"Revit ActiveView was of type {actv.GetType()} and can only instantiate adapters for types View or View3D");
				}
			}
			// Assigning null passes null to Revit's ActiveView.
			set => Instance.ActiveView = value?.ToRevit<RevitDB.View>();
		}
		public void RefreshActiveView()
		{
			Instance.RefreshActiveView();
		}
		public void UpdateAllOpenViews()
		{
			Instance.UpdateAllOpenViews();
		}
		/// <summary>
		/// Returns a new list of adapters, one per open Revit UIView.
		/// </summary>
		public IList<IUIView> GetOpenUIViews() => Instance.GetOpenUIViews().Select(x => new UIViewAdapter(x)).Cast<IUIView>().ToList();
		public void RequestViewChange(IView view)
		{
			Instance.RequestViewChange(view.ToRevit<RevitDB.View>());
		}
	}
    /// <summary>
    /// Provides an appearance for a Revit UIView provided by UIDocument.GetOpenUIViews()
    /// </summary>
    public class UIViewAdapter : RevitAdapter<DB.UIView>, IUIView
	{
		public UIViewAdapter(DB.UIView instance) : base(instance)
		{
		}

		public IElementId ViewId => new ElementIdAdapter(Instance.ViewId);

		public IRectangle GetWindowRectangle() => new RectangleAdapter(Instance.GetWindowRectangle());

		public IList<IXYZ> GetZoomCorners() => Instance.GetZoomCorners().ToAdapter();

		public void ZoomAndCenterRectangle(IXYZ zoomCorner1, IXYZ zoomCorner2)
		{
			// Both corner points are converted to Revit XYZ before the call.
			Instance.ZoomAndCenterRectangle(zoomCorner1.ToRevit<RevitDB.XYZ>(), zoomCorner2.ToRevit<RevitDB.XYZ>());
		}
	}
}
