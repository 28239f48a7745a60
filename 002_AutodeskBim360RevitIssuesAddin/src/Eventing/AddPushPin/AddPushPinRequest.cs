using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.AddPushPin
{
    /// <summary>
    /// Signals to <see cref="AddPushPinHandler"/> that the end user has requested to add a push pin to the current document view.
    /// </summary>
    public class AddPushPinRequest : BaseRequest
    {
        /// <summary>
        /// Gets the push pin data.
        /// </summary>
        public PushPinData Data { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddPushPinRequest"/> class.
        /// </summary>
        /// <param name="pushPinJson">The push pin json attributes.</param>
        public AddPushPinRequest(string pushPinJson) : base(false)
        {
            Data = pushPinJson.ParseJson<PushPinData>();
        }
    }
}
