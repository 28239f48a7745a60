/*
 * Builds a help link from a Revit version and an optional hid value.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
  public interface IHelpLinkProvider
  {
    string GetHelpLink(string revitVersion, string hidValue = null);
  }
}
