/*
 * Names a distinct dialog host object factory type for viewing online, with no added members.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public interface IViewOnlineHostObjectFactory : IDialogHostObjectFactory
{
}
