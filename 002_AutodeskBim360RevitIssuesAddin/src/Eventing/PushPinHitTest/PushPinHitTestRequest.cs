using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.PushPinHitTest
{
    /// <summary>
    /// A request to hit test the drawn <see cref="PushPinHitTestRequest"/>.
    /// </summary>
    public class PushPinHitTestRequest : BaseRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PushPinHitTestRequest"/> class.
        /// <param name="point">The location to test at.</param>
        /// <param name="callback">A method to call after the hit test has succeeded.</param>
        /// </summary>
        public PushPinHitTestRequest(Point point, Action<IDictionary<string, IPushPinDrawingServer>> callback) : base(true)
        {
            Point = point;
            Callback = callback;
        }

        /// <summary>
        /// Gets the location to test at.
        /// </summary>
        public Point Point { get; }

        /// <summary>
        /// Gets a method to call after the hit test has succeeded.
        /// </summary>
        public Action<IDictionary<string, IPushPinDrawingServer>> Callback { get; }
    }
}
