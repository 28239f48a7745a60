using Autodesk.Revit.SSONET;

namespace Autodesk.Bim360.SSONET.Adapters;

/// <summary>
/// Interface for the AdWebserviceBase
/// </summary>
public interface IAdWebServicesBase
{
  /// <summary>
  /// Gets the currently assigned exchange url for the logged in user
  /// </summary>
  /// <returns>returns the exchange url</returns>
  string GetExchangeUrl();

  /// <summary>
  /// Gets the OAuth2 access token for the logged in user
  /// </summary>
  /// <returns>the oauth2 access token</returns>
  string GetOAuth2AccessToken();

  /// <summary>
  /// Manually refreshes the OAuth2 token
  /// </summary>
  /// <param name="waitToFinish">will force the call to be synchronous if true</param>
  void RefreshToken(bool waitToFinish);

  /// <summary>
  /// Gets the user id for the currently logged in user
  /// </summary>
  /// <returns>the user id</returns>
  string GetUserId();

  /// <summary>
  /// Adds a sso observer
  /// </summary>
  /// <param name="ssoObserver">the observer to add</param>
  void AddObserver(IAdWebServicesObserver ssoObserver);
}
