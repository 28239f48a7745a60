using System;

namespace Autodesk.Extensions.Mocking
{
    /// <summary>
    /// A source of new identifiers, mockable in tests.
    /// </summary>
    public interface IGuid
    {
        Guid NewGuid();
    }
}
