/*
 * Asks the open document to switch to the given view unless a view with the same name is already
 * active. It returns whether a change was requested.
 */
using System;

using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.Views
{
    public class ViewActivator : IViewActivator
    {
        private readonly IUIApplicationProvider _uiApplicationProvider;

        public ViewActivator(IUIApplicationProvider uiApplicationProvider)
        {
            _uiApplicationProvider = uiApplicationProvider ?? throw new ArgumentNullException(nameof(uiApplicationProvider));
        }

        public bool ActivateView(IView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            var activeView = _uiApplicationProvider.UIApplication?.ActiveUIDocument?.ActiveView;
            // Because names are compared, a different view that has the active view's name counts
            // as already active, and the call returns false.
            if (activeView?.Name == view.Name)
            {
                return false;
            }

            _uiApplicationProvider.UIApplication?.ActiveUIDocument?.RequestViewChange(view);

            return true;
        }
    }
}
