/*
 * Base for requests and responses: case-insensitive headers, so names that differ only in case
 * share one entry, plus a property bag.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Http;

public abstract class RestMessage
{
    public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
}
