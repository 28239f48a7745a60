namespace Autodesk.Bim360.SSONET.Adapters;

/// <summary>
/// Adapter for the AdWebServiceBaseUI
/// </summary>
public interface IAdWebServicesBaseUI
{
    /// <summary>
    /// Login for the user
    /// </summary>
    /// <returns>true if successful</returns>
    bool Login();
}
