/*
 * Captures the current camera of the active view. It reads the eye position and the forward and up
 * directions from a 3D view, plus the two zoom corners of the view's on-screen window. Any value
 * that can't be read is left null instead of throwing.
 */
using System;

using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public class ViewInfo
    {
        public static ViewInfo Create(IUIDocument uiDocument, IViewHelpers viewHelpers)
        {
            _ = uiDocument ?? throw new ArgumentNullException(nameof(uiDocument));
            _ = viewHelpers ?? throw new ArgumentNullException(nameof(viewHelpers));

            // A view that isn't 3D gives null here, so all three orientation members of the result
            // are null.
            var view3D = uiDocument.Document.ActiveView as View3D;
            var uiView = viewHelpers.GetUiView(uiDocument.Document.ActiveView, uiDocument);
            var orientation = view3D?.GetOrientation();
            // The corners are read as a pair at indexes 0 and 1; with no UI view, both corners are
            // null.
            var zoomConners = uiView?.GetZoomCorners();

            return new ViewInfo
            {
                EyePosition = orientation?.EyePosition,
                ForwardDirection = orientation?.ForwardDirection,
                UpDirection = orientation?.UpDirection,
                ZoomCorner1 = zoomConners?[0],
                ZoomCorner2 = zoomConners?[1]
            };
        }

        public XYZ EyePosition { get; set; }

        public XYZ ForwardDirection { get; set; }

        public XYZ UpDirection { get; set; }

        public IXYZ ZoomCorner1 { get; set; }
        public IXYZ ZoomCorner2 { get; set; }
    }
}
