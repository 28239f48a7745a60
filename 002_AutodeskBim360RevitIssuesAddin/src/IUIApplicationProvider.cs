using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public interface IUIApplicationProvider
    {
        /// <summary>
        /// An instance to Revit's <see cref="Autodesk.Bim360.RevitAPIUI.Adapters.IUIApplication"/> class. This should
        /// always be valid, since this class uses an event to provide the instance.
        /// </summary>
        [System.Obsolete("Do not use this, Revit anti-pattern")]
        IUIApplication UIApplication { get; }

        /// <summary>
        /// Indicates whether the <see cref="IUIApplicationProvider"/> is fully initialized.
        /// </summary>
        /// <returns>True if the provider has been initialized, False if not.</returns>
        bool IsInitialized { get; }
    }
}
