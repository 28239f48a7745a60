using Autodesk.Extensions;
using Autodesk.Revit.Attributes;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin;

/// <summary>
/// This class is the main class which Autodesk Revit uses to find out what kind of 
/// commands are supported by this addin; such as external commands and external applications.  
/// </summary>
[Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
[Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
[ExcludeFromCodeCoverage]
public class ExternalApplication : RevitApplication<IntermediateApplication>
{
    /// <inheritdoc/>
    protected override IServiceCollection AddServices(IServiceCollection services, Autodesk.Revit.UI.UIControlledApplication startupApp)
    {
        services.AddAddinDependencies();
        services.AddIsolatedClients();
        services.AddSingletonFactories();
        services.AddSingleton<IApplication, ApplicationAdapter>();
        services.AddOptions();

        return services;
    }
}
