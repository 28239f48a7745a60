using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace Autodesk.Http.Pipeline;

/// <summary>
/// Abstraction over <see cref="ServicePointManager"/>.
/// </summary>
public interface IServicePointManager
{
    int GetDefaultConnectionLimit();
}
