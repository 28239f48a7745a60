using Autodesk.Revit;
using Autodesk.Revit.SSONET;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.SSONET.Adapters;

/// <summary>
/// Base adapter implementation
/// </summary>
[ExcludeFromCodeCoverage]
public class AdWebServicesBaseAdapter : IAdWebServicesBase
{
    private readonly AdWebServicesBase _instance;
    /// <summary>
    /// Constructor for the AdWebServicesBaseAdapter
    /// </summary>
    public AdWebServicesBaseAdapter() 
    {
      _instance = AdWebServicesBase.GetInstance();
    }
    /// <summary>
    /// Add s sso observer
    /// </summary>
    /// <param name="ssoObserver">observer to add</param>
    public void AddObserver(IAdWebServicesObserver ssoObserver)
    {
      _instance.AddObserver(ssoObserver);
    }
    /// <summary>
    /// Get's the oauth stored access token
    /// </summary>
    /// <returns>the accesstoken</returns>
    public string GetOAuth2AccessToken()
    {
      return _instance.GetOAuth2AccessToken();
    }
    /// <summary>
    /// Gets the currently assigned exchange url for the logged in user
    /// </summary>
    /// <returns>exchange url</returns>
    public string GetExchangeUrl()
    {
      return _instance.GetExchangeUrl();
    }
    /// <summary>
    /// Gets the user id for the currently logged in user
    /// </summary>
    /// <returns>user id</returns>
    public string GetUserId()
    {
      return _instance.GetUserId();
    }
    /// <summary>
    /// Manually refreshes the OAuth2 token
    /// </summary>
    /// <param name="waitToFinish">will makhe the call synchronous if true</param>
    public void RefreshToken(bool waitToFinish)
    {
      _instance.RefreshToken(waitToFinish);
    }
}
