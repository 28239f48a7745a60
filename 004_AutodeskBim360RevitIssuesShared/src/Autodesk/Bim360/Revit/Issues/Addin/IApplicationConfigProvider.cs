using System.Configuration;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public interface IApplicationConfigProvider
    {
        string GetAppSetting(string key);

        /// <summary>
        /// Gets the application settings
        /// </summary>
        /// <returns>The application settings</returns>
        KeyValueConfigurationCollection GetAppSettings();
    }
}
