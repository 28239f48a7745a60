/*
 * Declares lookup of an image source by name and assembly path.
 */
using System.Windows.Media;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public interface IImageHelper
    {
        ImageSource GetImage(string name, string assemblyPath);
    }
}
