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

            var offlineTemplatePath = Path.Combine(dir, "Browsing", "templates", KnownTemplates.Offline);

            var text = File.ReadAllText(offlineTemplatePath);
            return text;
        }
    }
}
