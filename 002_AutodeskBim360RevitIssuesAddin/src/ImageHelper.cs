/*
 * Builds a WPF image source for the named file in the Resources folder that sits beside the given
 * assembly path.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.Bim360.Revit.Addin.Support.Revit;

namespace Autodesk.Bim360.Revit.Issues.Addin;

/// <inheritdoc />
public class ImageHelper : IImageHelper
{
    /// <inheritdoc />
    public ImageSource? GetImage(string name, string assemblyPath)
    {
        var assemblyDirectory = Path.GetDirectoryName(assemblyPath);

        // Path.GetDirectoryName returns null for a null or root path, and then no image is
        // returned.
        if (assemblyDirectory == null)
        {
            return null;
        }

        var filePath = Path.Combine(assemblyDirectory, "Resources", name);

        ImageSource imgSrc = new BitmapImage(new System.Uri(filePath, System.UriKind.Absolute));

        return imgSrc;
    }
}
