/*
 * Converts a Revit 3D view into the camera attached to a new issue's pushpin. Perspective views
 * take the position from the eye and derive target, angle and aspect from the crop box and
 * outline. Orthographic views use the on-screen zoom corners and window size, with the picked
 * point as pivot.
 */
using System;
using System.Collections.Generic;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class RevitCloudCameraConverter : IRevitCloudCameraConverter
    {
        private readonly IXYZFactory _xyzFactory;
        private readonly IViewHelpers _viewHelpers;
        
        public RevitCloudCameraConverter(IXYZFactory xyzFactory, IViewHelpers viewHelpers)
        {
            Check.IsNotNull(xyzFactory, nameof(xyzFactory));
            Check.IsNotNull(viewHelpers, nameof(viewHelpers));
            _xyzFactory = xyzFactory;
            _viewHelpers = viewHelpers;
        }

       /// <summary>
       /// Converts radians to degrees: an angle of pi/4 radians becomes 45.
       /// </summary>
       private const double HalfCircleDegrees = 180.0;
       public AccIssuePushpinCamera GetViewAsCloudCamera(IUIDocument uiDocument, IView3D view, IPicked3DReference pickedReference)
        {
            Check.IsNotNull(uiDocument, nameof(uiDocument));
            Check.IsNotNull(view, nameof(view));
            Check.IsNotNull(pickedReference, nameof(pickedReference));

            IViewOrientation3D viewOrientation = view.GetOrientation();
            IXYZ eyePosition = viewOrientation.EyePosition;
            IXYZ upDirection = viewOrientation.UpDirection;
            IXYZ forwardDirection = viewOrientation.ForwardDirection;

            IXYZ position;
            IXYZ target;
            IXYZ pivot;
            double aspect;
            double fov;
            if (view.IsPerspective)
            {
                position = eyePosition;
                IBoundingBoxXYZ origOutline = view.CropBox ??
                                              throw new InvalidOperationException(
                                                  "Attempting to determine camera for view where there is no crop box");
                // The crop box depth in Z is the distance from the eye to the target along the
                // forward direction. For example, a box spanning Z from -10 to 0 puts the target
                // 10 units ahead.
                double zDist = Math.Abs(origOutline.Max.Z - origOutline.Min.Z);
                target = eyePosition.Add(forwardDirection.Multiply(zDist));
                // p1 and p2 are the midpoints of the top and bottom edges of the crop box at
                // Max.Z. The angle between them, taken as vectors, is converted to degrees and
                // used as fov.
                IXYZ p1 = _xyzFactory.Create((origOutline.Max.X + origOutline.Min.X)/2, origOutline.Max.Y,
                    origOutline.Max.Z);
                IXYZ p2 = _xyzFactory.Create((origOutline.Max.X + origOutline.Min.X)/2, origOutline.Min.Y,
                    origOutline.Max.Z);
                fov = p1.AngleTo(p2)*HalfCircleDegrees/Math.PI;
                pivot = target;
                // Aspect is the outline's U extent over its V extent, so an outline 2 wide and 1
                // high gives 2.0.
                aspect = (view.Outline.Max.U - view.Outline.Min.U)/(view.Outline.Max.V - view.Outline.Min.V);
            }
            else
            {
                IUIView activeUiView = _viewHelpers.GetUiView(view, uiDocument);
                IList<IXYZ> corners = activeUiView.GetZoomCorners();
                // The position is the midpoint of the two zoom corners, and the target lies one
                // unit along the forward direction from it.
                position = corners[0].Add(corners[1]).Divide(2.0);
                target = position.Add(forwardDirection);
                var viewWidth = corners[0].DistanceTo(corners[1]);
                // Here fov holds half the distance between the zoom corners, not an angle. For
                // example, corners 20 units apart give 10.
                fov = viewWidth/2.0;
                pivot = _xyzFactory.Create(pickedReference.GlobalX, pickedReference.GlobalY, pickedReference.GlobalZ);
                var rect = activeUiView.GetWindowRectangle();
                var pixelWidth = Math.Abs(rect.Right - rect.Left);
                var pixelHeight = Math.Abs(rect.Top - rect.Bottom);
                // Absolute differences keep both pixel sizes positive whatever the rectangle's
                // orientation. A 1600 by 900 window gives an aspect of about 1.78.
                aspect = (double) pixelWidth/pixelHeight;
            }

            // The flag after aspect is true exactly when the view is not perspective, matching the
            // branch taken above.
            return new AccIssuePushpinCamera(
                0,
                0,
                0,
                upDirection.X,
                upDirection.Y,
                upDirection.Z,
                position.X,
                position.Y,
                position.Z,
                target.X,
                target.Y,
                target.Z,
                pivot.X,
                pivot.Y,
                pivot.Z,
                0,
                0,
                1,
                aspect,
                !view.IsPerspective,
                fov);
        }
    }
}
