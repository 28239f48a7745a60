/*
 * Lists three property-name case choices, valued zero to two.
 */
namespace Autodesk.Extensions.Json.Serialization
{
    public enum JsonPropertyNameCase
    {
        /// <summary>
        /// Being zero, this is the enum's default value.
        /// </summary>
        NoChange = 0,

        Camel = 1,

        Snake = 2,
    }
}
