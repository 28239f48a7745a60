using Autodesk.Revit;

namespace Autodesk.Bim360.SSONET.Adapters;

/// <summary>
/// Adapter for the AdWebServiceBaseUI
/// </summary>
public class AdWebServicesBaseUIAdapter : IAdWebServicesBaseUI
{
    private readonly AdWebServicesBaseUI _instance;
    /// <summary>
    /// Constructor for the WebServicesBaseUIAdapter
    /// </summary>
    public AdWebServicesBaseUIAdapter() 
    {
      _instance = AdWebServicesBaseUI.GetInstance();
    }
    /// <summary>
    /// Launches the signin page
    /// </summary>
    /// <returns>true if logged in</returns>
    public bool Login()
    {
      return _instance.Login();
    }  
}
