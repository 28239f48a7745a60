/*
 * Flattens a JSON object into a case-insensitive dictionary whose keys join property names and
 * array indexes with the configuration key delimiter, a colon. For example, {"A":{"B":[1,2]}}
 * gives A:B:0 = 1 and A:B:1 = 2. A nested empty object or array gives its key a null value, and
 * two leaves with the same key, compared ignoring case, throw FormatException. Parsing walks the
 * tree recursively, keeping the current full key on a path stack. Both the dictionary and the
 * stack are instance fields reused by every call.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Json.Serialization;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Parses configuration from a JSON stream into a dictionary.
/// Also, copied from https://raw.githubusercontent.com/aspnet/Extensions/release/5.0/src/Configuration/Config.Json/src/JsonConfigurationProvider.cs
/// and extracted out of file provider and into its own isolated and unit testable state. An example use of this would be reading user-settings
/// useful for providing simple configuration in a Bundle.Config.Json/appsettings.json file within an existing AppBundle directory.
/// </summary>
public sealed class SimplisticJsonConfigurationParser : ISimplisticJsonConfigurationParser
{
    private readonly IJsonSerializationSettingsProvider _jsonSettingsProvider;

    /// <summary>
    /// ParseJson returns this same instance after clearing it, so a later call empties and refills
    /// a dictionary returned earlier; calls must not overlap.
    /// </summary>
    private readonly Dictionary<string, string> _data =
        new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The top entry is always the full key of the element being visited, such as A:B:0.
    /// </summary>
    private readonly Stack<string> _paths = new();

    public SimplisticJsonConfigurationParser(IJsonSerializationSettingsProvider jsonSettingsProvider)
    {
        Check.IsNotNull(jsonSettingsProvider);
        _jsonSettingsProvider = jsonSettingsProvider;
    }

    #region IJsonConfigurationParser
    public IDictionary<string, string> ParseJson(Stream stream)
    {
        _data.Clear();
        _paths.Clear();
        // NOTE: This we do specifically need ourselves to parse the incoming JSON.
        var settings = _jsonSettingsProvider.CreateSerializerSettings();
        // Date-like strings are kept as strings, so values come back exactly as written rather
        // than reformatted as dates.
        settings.DateParseHandling = DateParseHandling.None;
        var serializer = JsonSerializer.Create(settings);
        using (var reader = new StreamReader(stream))
        using (var jsonReader = new JsonTextReader(reader))
        {
            var jsonConfig = serializer.Deserialize<JObject>(jsonReader);
            // When deserialization yields null, the dictionary is returned empty.
            if (jsonConfig != null)
            {
                VisitObject(jsonConfig);
            }

            return _data;
        }
    }
    #endregion

    private void VisitObject(JObject obj)
    {
        var isEmpty = true;

        foreach (var property in obj.Properties().Where(x => x != null))
        {
            isEmpty = false;
            EnterContext(property.Name);
            VisitToken(property.Value);
            ExitContext();
        }

        // For a nested {} this records the key with a null value; an empty root object adds
        // nothing because the path stack is empty.
        SetNullIfElementIsEmpty(isEmpty);
    }

    private void VisitArray(JArray array)
    {
        var isEmpty = true;
        var children = array.Children();
        for (var index = 0; index < children.Count(); index++)
        {
            isEmpty = false;
            var value = children.ElementAt(index);
            // Indexes are formatted with the invariant culture, so the second element of array B
            // gets the key segment 1, giving the full key B:1.
            EnterContext(index.ToString(System.Globalization.CultureInfo.InvariantCulture));
            VisitToken(value);
            ExitContext();
        }

        SetNullIfElementIsEmpty(isEmpty);
    }

    private void VisitToken(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                VisitObject((JObject) token);
                break;
            case JTokenType.Array:
                VisitArray((JArray) token);
                break;
            case JTokenType.String:
            case JTokenType.Integer:
            case JTokenType.Float:
            case JTokenType.Boolean:
            case JTokenType.Null:
            case JTokenType.Date:
            case JTokenType.Guid:
            case JTokenType.Uri:
            case JTokenType.TimeSpan:
                var key = _paths.Peek();
                // Keys compare ignoring case, so properties a and A at the same level throw here.
                if (_data.ContainsKey(key))
                {
                    throw new FormatException("Duplicate key found: " + key);
                }

                _data[key] = ((JValue) token).ToString(System.Globalization.CultureInfo.InvariantCulture);
                break;

            // Any other token type, such as Bytes or Raw, is rejected with FormatException.
            default:
                var message =
                    $"Unsupported JSON type in configuration: {token.Type}";

                throw new FormatException(message);
        }
    }

    private void SetNullIfElementIsEmpty(bool isEmpty)
    {
        if (isEmpty && _paths.Count > 0)
        {
            _data[_paths.Peek()] = null;
        }
    }

    private void EnterContext(string context)
    {
        // Appends the new segment to the parent's full key: with A on top, entering B pushes A:B.
        _paths.Push(_paths.Count > 0 ?
            _paths.Peek() + ConfigurationPath.KeyDelimiter + context : context);
    }

    private void ExitContext()
    {
        _ = _paths.Pop();
    }
}
