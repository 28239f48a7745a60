/*
 * Internal hooks that let add-in code refresh, reset, select push pins and notify the hosted page.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public interface IIssuesHostObjectInternals
    {
        bool IsRefreshCallbackAvailable { get; }
        bool RefreshPageContents();
        void Reset();
        void SelectPushPin(string identifier);
        void Notify(string level, string message);
    }
}
