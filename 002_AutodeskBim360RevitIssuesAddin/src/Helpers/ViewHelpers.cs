using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Provides methods to perform common operations on a Revit View.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ViewHelpers : IViewHelpers
    {
        private static readonly Regex SheetNumberPrefixRegex = new Regex("^.*? - (.*)$");

        private readonly IFilteredElementCollectorFactory _filteredElementCollectorFactory;
        private readonly IViewOrientation3DFactory _viewOrientation3DFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewHelpers"/> class.
        /// </summary>
        /// <param name="filteredElementCollectorFactory">Collector factory for filtering Revit elements.</param>
        /// <param name="viewOrientation3DFactory">Factory to create ViewOrientation3D types.</param>
        public ViewHelpers(
            IFilteredElementCollectorFactory filteredElementCollectorFactory,
            IViewOrientation3DFactory viewOrientation3DFactory)
        {
            _filteredElementCollectorFactory = filteredElementCollectorFactory;
            _viewOrientation3DFactory = viewOrientation3DFactory;
        }

        /// <inheritdoc/>
        public IXYZ[] CalculateCorners(IView view, double[] eye, double[] target, double boxSize)
        {
            return CalculateCorners(view, eye.ToXyz(), target.ToXyz(), boxSize);
        }

        /// <inheritdoc/>
        public IXYZ[] CalculateCorners(IView view, IXYZ eye, IXYZ target, double boxSize)
        {
            if (eye is null)
                throw new ArgumentNullException(nameof(eye));
            
            if (target is null)
                throw new ArgumentNullException(nameof(target));

            if (view is null)
                throw new ArgumentNullException(nameof(view));

            if (boxSize <= 0)
                throw new ArgumentException("The box size must be greater than or equal to zero.", nameof(boxSize));


            //Get normalized eyeView vector.
            var eyeViewVector = eye.Subtract(target).Normalize();

            //Get cross product (perpendicular vectors) between eyeViewVector and viewUp vectors.
            var crossRight = eyeViewVector.CrossProduct(view.RightDirection);
            var crossUp = eyeViewVector.CrossProduct(crossRight);

            //Calculate normalized diagonal vector between two cross products.
            var diagonalVector = crossRight.Add(crossUp).Normalize();

            //Multiply by box size to get the corner xyz.
            var firstCorner = target.Add(diagonalVector.Multiply(boxSize));

            //Negating the vector takes us to the opposite side.
            var secondCorner = target.Add(diagonalVector.Negate().Multiply(boxSize));

            return new[]
            {
                firstCorner, //Top Right
                secondCorner //Bottom Left
            };
        }

        /// <inheritdoc/>
        public IUIView GetUiView(IView view, IUIDocument uiDocument)
        {
            if (view is null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            if (uiDocument is null)
            {
                throw new ArgumentNullException(nameof(uiDocument));
            }

            var uiViews = uiDocument.GetOpenUIViews();

            return uiViews.FirstOrDefault(x => x.ViewId.Equals(view.Id));
        }

        /// <inheritdoc/>
        public bool OrientateView(IView view, double[] eye, double[] up, double[] target)
        {
            return OrientateView(view, ToViewOrientation3D(eye, up, target));
        }

        /// <inheritdoc/>
        public bool OrientateView(IView view, IViewOrientation3D orientation)
        {
            if (view is null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            if (!(view is IView3D view3d) || view3d.IsLocked)
            {
                return false;
            }

            view3d.SetOrientation(orientation);
            return true;
        }

        /// <inheritdoc/>
        public void RefreshViews(IUIDocument uiDocument)
        {
            if (uiDocument is null)
            {
                throw new ArgumentNullException(nameof(uiDocument));
            }

            uiDocument.RefreshActiveView();
            uiDocument.UpdateAllOpenViews();
        }

        /// <inheritdoc/>
        public IViewOrientation3D ToViewOrientation3D(double[] eye, double[] up, double[] target)
        {
            var eyeXyz = eye.ToXyz();
            var upXyz = up.ToXyz();
            var targetXyz = target.ToXyz();

            return ToViewOrientation3D(eyeXyz, upXyz, targetXyz);
        }

        /// <inheritdoc/>
        public IViewOrientation3D ToViewOrientation3D(IXYZ eye, IXYZ up, IXYZ target)
        {
            if (eye is null)
            {
                throw new ArgumentNullException(nameof(eye));
            }

            if (up is null)
            {
                throw new ArgumentNullException(nameof(up));
            }

            if (target is null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            var viewdir = target.Subtract(eye).Normalize();
            var rightdir = viewdir.CrossProduct(up);
            var updir = rightdir.CrossProduct(viewdir);
            return _viewOrientation3DFactory.Create(eye, updir, viewdir);
        }

        /// <inheritdoc/>
        public IView FindViewInDocumentByName(IUIDocument uiDocument, string cloudViewableName)
        {
            if (cloudViewableName is null)
            {
                return null;
            }

            // This exists for backwards compatibility with the legacy approach for accessing views that relied on properly
            // formatted sheet numbers and names. The integration between Revit and the Cloud Props can be defined by any
            // data schema, and we are didn't want to break the Add-In for customers using this approach by editing existing
            // sheet names, instead we have get a regex matcher to compare the expecting sheet name and how it is returned
            // from the new data schema.
            var equivalentRevitName = GetRevitViewNameForCloudViewableName(cloudViewableName);

            bool predicate(IView view)
            {
                var name = view is IViewSheet
                    ? equivalentRevitName
                    : cloudViewableName;

                return view.Name == name;
            }

            var foundView = FindViewInDocumentByPredicate(uiDocument, predicate);
            return foundView;
        }

        /// <inheritdoc/>
        public IView FindViewInDocumentById(IUIDocument uiDocument, string viewableId)
        {
            if (viewableId is null)
            {
                return null;
            }

            bool predicate(IView view)
            {
                return view.UniqueId == viewableId;
            }

            var foundView = FindViewInDocumentByPredicate(uiDocument, predicate);
            return foundView;
        }

        private IView FindViewInDocumentByPredicate(IUIDocument uiDocument, Predicate<IView> predicate)
        {
            if (uiDocument is null)
            {
                throw new ArgumentNullException(nameof(uiDocument));
            }

            IView result = null;
            var collector = _filteredElementCollectorFactory.Create(uiDocument.Document);
            foreach (var element in collector.OfClass(typeof(IView)))
            {
                var currentView = (IView)element;

                var success = predicate(currentView);

                if (success)
                {
                    result = currentView;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// We remove the sheet number prefix in the sheet name to resolve the revit name. But for different revit
        /// documents if they have same sheetname with different sheet number then this will lead to a mismatch.
        /// </summary>
        /// <param name="cloudViewableName">Name of Cloud Viewable</param>
        /// <returns>Revit View Name</returns>
        public string GetRevitViewNameForCloudViewableName(string cloudViewableName)
        {
            // We need to execute method to maintain backward compatibilty
            var match = SheetNumberPrefixRegex.Match(cloudViewableName);
            if (match.Success)
            {
                // We are matching sheet number from start of string only to check for backward compatible behavior
                return match.Groups[1].Value;
            }

            return cloudViewableName;
        }
    }
}
