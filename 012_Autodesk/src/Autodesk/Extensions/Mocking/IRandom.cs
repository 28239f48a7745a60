namespace Autodesk.Extensions.Mocking
{
    /// <summary>
    /// A source of random numbers, mockable in tests.
    /// </summary>
    public interface IRandom
    {
        int Next(int minValue, int maxValue);
    }
}
