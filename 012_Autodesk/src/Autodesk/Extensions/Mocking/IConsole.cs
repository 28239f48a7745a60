namespace Autodesk.Extensions.Mocking
{
    /// <summary>
    /// The console, mockable in tests.
    /// </summary>
    public interface IConsole
    {
        void WriteLine(string value);
    }
}
