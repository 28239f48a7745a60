using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Defines a server for the external service which is the back-end for the TemporaryGraphicsManager.
/// </summary>
public interface ITemporaryGraphicsHandler: IExternalServer, RevitAPI.Adapters.IRevitAdapter
{
    /// <summary>
    /// Handler for the TemporaryGraphicsModified command.
    /// </summary>
    /// <param name="data">Contains the data needed for a temporary graphics command.</param>
    void OnClick(ITemporaryGraphicsCommandData data);
}
