/*
 * Returns the text of a template looked up by its name.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public interface ITemplateProvider
{
    string LoadTemplate(string templateName);
}
