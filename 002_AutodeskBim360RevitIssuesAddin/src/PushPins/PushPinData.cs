namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    /// <summary>
    /// See <see cref="IPushPinData" />.
    /// </summary>
    public class PushPinData : IPushPinData
    {
        /// <summary>
        /// Gets or sets the identifier of the push pin itself.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        /// <remarks>
        /// This the value provided from RSRS (which could be empty;
        /// e.g. when a push pin has not been initiallly been extracted from a Revit file)
        /// It's distinct from the viewable id which has nothing to do with the push pin itself
        /// but only with the viewpoint associated with the push pin.
        /// </remarks>
        public string Identifier { get; set; }

        /// <summary>
        /// The issue identifier from external source like Acc.
        /// </summary>
        public string ExternalId { set; get; }

        /// <summary>
        /// The object of the document referenced, where the issue entity is created/referenced.
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public double[] Location { get; set; }

        /// <summary>
        /// Gets or sets the eye.
        /// </summary>
        /// <value>
        /// The eye.
        /// </value>
        public double[] Eye { get; set; }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        public double[] Target { get; set; }

        /// <summary>
        /// Gets or sets the up.
        /// </summary>
        /// <value>
        /// The up.
        /// </value>
        public double[] Up { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is orthographic.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is orthographic; otherwise, <c>false</c>.
        /// </value>
        public bool IsOrthographic { get; set; }

        /// <summary>
        /// Gets or sets the aspect ratio.
        /// </summary>
        /// <value>
        /// The aspect ratio.
        /// </value>
        public double AspectRatio { get; set; }

        /// <summary>
        /// Gets or sets the field of view.
        /// </summary>
        /// <value>
        /// The field of view.
        /// </value>
        public double FieldOfView { get; set; }

        /// <summary>
        /// Gets or sets the world up vector.
        /// </summary>
        /// <value>
        /// The world up vector.
        /// </value>
        public double[] WorldUpVector { get; set; }

        /// <summary>
        /// Gets or sets the distance to orbit.
        /// </summary>
        /// <value>
        /// The distance to orbit.
        /// </value>
        public double DistanceToOrbit { get; set; }

        /// <summary>
        /// Gets or sets the height of the orthographic.
        /// </summary>
        /// <value>
        /// The height of the orthographic.
        /// </value>
        public double? OrthographicHeight { get; set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public string Color { get; set; }

        /// <summary>
        /// The raw issue for this push pin
        /// </summary>
        public RawIssueData RawIssue { get; set; }
    }
}
