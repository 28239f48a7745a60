/*
 * Holds the plugin instance; TPlugin is covariant, so a provider of a derived type also fits.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IIsolatedPluginProvider<out TPlugin>
{
    TPlugin Instance { get; }
}
