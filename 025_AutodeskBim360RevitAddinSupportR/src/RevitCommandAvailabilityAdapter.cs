using Autodesk.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// A command availability class the host creates by name: asks <typeparamref name="TAvail"/>, created in its own
/// scope of the <typeparamref name="TApp"/> application's services.
/// </summary>
public abstract class RevitCommandAvailabilityAdapter<TApp, TAvail> : IExternalCommandAvailability
    where TApp : IRevitApplication
    where TAvail : IRevitCommandAvailabilityAdapter
{
    public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
        Check.IsNotNull(applicationData, nameof(applicationData));

        var application = applicationData.GetOurApplication<TApp>();
        if (application is null)
        {
            return false;
        }

        using var availability = application.CreateCommandAvailability<TAvail>(applicationData, selectedCategories);
        return availability.Object.IsCommandAvailable();
    }
}
