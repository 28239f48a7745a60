/*
 * Lets code in another app domain read the current token and ask for a refresh.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
  public interface ICrossAppDomainTokenProvider
  {
    string GetToken();
    void RefreshToken();
  }
}
