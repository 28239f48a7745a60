/*
 * Builds a help link; the help id argument is optional and defaults to null.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration;

public interface IHelpLinkProvider
{
    string GetHelpLink(string hidValue = null);
}
