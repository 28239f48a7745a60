namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using Autodesk.Bim360.Revit.Issues.Addin.Extensions;

    /// <summary>
    /// Converts push pin data types to push pins.
    /// </summary>
    public class PushPinConverter : IPushPinConverter
    {
        /// <summary>
        /// Converts the push pins extracted from the JSON into an <see cref="IPushPin" />.
        /// </summary>
        /// <param name="pushPinJson">
        /// The push pin in JSON format
        /// </param>
        /// <returns>
        /// An <see cref="IPushPin"/>
        /// </returns>
        public IPushPin PushPinFromJson(string pushPinJson)
        {
            var pushPinData = pushPinJson.ParseJson<PushPinData>();
            return new PushPin(pushPinData);
        }
    }
}
