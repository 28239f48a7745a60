using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Remoting;

/// <summary>
/// Hands the signed-in user's token to the isolated Remote part.
/// </summary>
public class CrossIsolationTokenProvider : ICrossIsolationTokenProvider
{
    private readonly IRevitSso _sso;

    public CrossIsolationTokenProvider(IRevitSso sso)
    {
        Check.IsNotNull(sso, nameof(sso));
        _sso = sso;
    }

    public string GetToken() => _sso.GetToken();

    public void RefreshToken() => _sso.RefreshToken();
}
