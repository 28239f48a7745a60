using System;

namespace Autodesk.Extensions.Mocking
{
    /// <summary>
    /// The clock, mockable in tests.
    /// </summary>
    public interface ITime
    {
        DateTime GetCurrentDateTimeUtc();
    }
}
