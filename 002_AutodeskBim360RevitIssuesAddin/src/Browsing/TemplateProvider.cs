/*
 * Reads an HTML template from the Browsing/templates folder beside the add-in assembly, from disk
 * on every call.
 */
using System.IO;
using System.Reflection;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class TemplateProvider : ITemplateProvider
    {
        public string LoadTemplate(string templateName)
        {
            var dir = Path.GetDirectoryName(typeof(TemplateProvider).Assembly.Location);

            if (dir == null)
            {
                throw new DirectoryNotFoundException("Cannot find assembly directory.");
            }

            var templatePath = Path.Combine(dir, "Browsing", "templates", templateName);

            // File.ReadAllText throws if the named template does not exist.
            var text = File.ReadAllText(templatePath);
            return text;
        }
    }
}
