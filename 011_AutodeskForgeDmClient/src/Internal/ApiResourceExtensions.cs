/*
 * Reads a resource's extension data: the JObject found at
 * Attributes[ExtensionKey][ExtensionDataKey].
 */
namespace Autodesk.Forge.Dm.Client.Internal
{
    using Autodesk.JsonApi.Model;
    using Newtonsoft.Json.Linq;

    public static class ApiResourceExtensions
    {
        public static JObject GetExtensionData(this ApiResource resource)
        {
            if (resource.Attributes.TryGetValue(Constants.ExtensionKey, out JToken extension) &&
                extension is JObject extensionObject)
            {
                if (extensionObject.TryGetValue(Constants.ExtensionDataKey, out var extensionDataToken) &&
                    extensionDataToken is JObject extensionData)
                {
                    return extensionData;
                }
            }

            // Null is returned when either key is absent or either value is not a JSON object,
            // such as an array or a string.
            return null;
        }
    }
}
