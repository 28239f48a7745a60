using Autodesk.Bim360.SSONETUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// The cloud environment the host is signed in to, read from the sign-in service's environment name.
/// </summary>
internal class RevitEnvironmentProvider : IRevitEnvironmentProvider
{
    private readonly IAdWebServicesBase _webServices;

    public RevitEnvironmentProvider(IAdWebServicesBase webServices)
    {
        Check.IsNotNull(webServices, nameof(webServices));
        _webServices = webServices;
    }

    public RevitEnvironment Current
        => EnvironmentName.Contains("Staging", StringComparison.OrdinalIgnoreCase) ? RevitEnvironment.Staging : RevitEnvironment.Production;

    public bool IsFedRamp => EnvironmentName.Contains("FedRamp", StringComparison.OrdinalIgnoreCase);

    private string EnvironmentName => _webServices.GetEnvironment() ?? string.Empty;
}
