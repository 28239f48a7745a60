/*
 * Contract that builds configuration roots, either for one given key or as one merged root.
 */
using Microsoft.Extensions.Configuration;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IConfigurationMerger
    {
        IConfigurationRoot BuildConfiguration(string key);
        IConfigurationRoot BuildMergedConfiguration();
    }
}
