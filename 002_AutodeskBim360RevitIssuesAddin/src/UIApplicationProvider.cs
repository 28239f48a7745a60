/*
 * Holds the single UI application handle that is set once at startup, and throws on any read made
 * before Initialize has stored a non-null value.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    #region Class UIApplicationProvider

    public class UIApplicationProvider : IUIApplicationProvider, IUIApplicationProviderInitializer
    {
        private IUIApplication _uiApplication;

        public IUIApplication UIApplication
        {
            get
            {
                if (_uiApplication == null)
                {
                    throw new System.InvalidOperationException(
                        "The UIApplication cannot be accessed before initialization");
                }

                return _uiApplication;
            }
        }

        public bool IsInitialized => _uiApplication != null;

        public bool Initialize(IUIApplication uiApplication)
        {
            // Only the first non-null value is kept and later calls leave it unchanged. A null
            // argument leaves the provider uninitialized, so the call returns false.
            if (_uiApplication == null) _uiApplication = uiApplication;

            return _uiApplication != null;
        }
    }

    #endregion Class UIApplicationProvider
}
