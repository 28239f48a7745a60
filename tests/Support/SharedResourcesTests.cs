using Autodesk.Bim360.Revit.Issues.Shared.Localization;

namespace Tests.Support;

public class SharedResourcesTests
{
    [Fact]
    public void AddinResources_ReadsTheEmbeddedStrings()
    {
        Assert.Equal("Review", AddinResources.IssuesTabName);
        Assert.Equal("Cannot navigate to: <{0}>.", AddinResources.CannotLoadUrlText);
    }
}
