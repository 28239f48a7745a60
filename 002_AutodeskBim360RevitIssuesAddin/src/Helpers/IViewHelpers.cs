/*
 * View geometry and lookup helpers. Camera data comes as raw double arrays or as IXYZ points, so
 * corner calculation, orientation and conversion each have both overloads. OrientateView reports
 * success as a bool, and views are found in a document by cloud viewable name or by id.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

// #lizard forgives -- grandfathered in tech debt
public interface IViewHelpers
{
    IXYZ[] CalculateCorners(IView view, double[] eye, double[] target, double boxSize);
    IXYZ[] CalculateCorners(IView view, IXYZ eye, IXYZ target, double boxSize);

    IUIView GetUiView(IView view, IUIDocument uiDocument);

    bool OrientateView(IView view, double[] eye, double[] up, double[] target);

    bool OrientateView(IView view, IViewOrientation3D orientation);

    void RefreshViews(IUIDocument uiDocument);

    IViewOrientation3D ToViewOrientation3D(double[] eye, double[] up, double[] target);

    IViewOrientation3D ToViewOrientation3D(IXYZ eye, IXYZ up, IXYZ target);

    IView FindViewInDocumentByName(IUIDocument uiDocument, string cloudViewableName);

    IView FindViewInDocumentById(IUIDocument uiDocument, string viewableId);

    string GetRevitViewNameForCloudViewableName(string cloudViewableName);
}
