/*
 * Runs the driver's tree mode under a virtual display and checks that each control event reaches
 * the wrapper's handlers in order, with the veto passed back by reference.
 */
namespace Tests.Tools;

public class ProjectTreeTests
{
    [Fact]
    public void TheWrapperRelaysTheControlsEventsToItsHandlers()
    {
        using var run = new MonoRun();

        var (code, output, error) = run.Run(MonoRun.Driver, ["tree"], display: true);

        Assert.True(code == 0, error);
        Assert.Equal(
            ["InvalidActiveXStateException", "open included project", "veto True", "included project opened", "mouse down 2 True 10,20", "click from tree", "double click"],
            output.Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }
}
