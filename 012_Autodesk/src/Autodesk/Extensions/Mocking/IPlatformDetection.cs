namespace Autodesk.Extensions.Mocking
{
    /// <summary>
    /// The runtime the process runs on (see <see cref="Autodesk.Extensions.PlatformDetection"/>), mockable in tests.
    /// </summary>
    public interface IPlatformDetection
    {
        bool IsFullFramework { get; }

        bool IsNetCore { get; }
    }
}
