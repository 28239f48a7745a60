using System;
using System.Drawing;
using System.Globalization;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    /// <summary>
    /// A push pin of an issue, built from the <see cref="IPushPinData"/> the page sends.
    /// </summary>
    public class PushPin : IPushPin
    {
        public PushPin(IPushPinData data)
        {
            Check.IsNotNull(data, nameof(data));
            if (!Guid.TryParse(data.Identifier, out var guid) || guid == Guid.Empty)
            {
                throw new ArgumentException($"The push pin identifier '{data.Identifier}' is not a valid issue id.", nameof(data));
            }

            Data = data;
            Guid = guid;
        }

        public bool Is3D => Data.RawIssue?.ViewableData?.Is3D ?? false;

        /// <summary>
        /// The color the page gives as "#RRGGBB" (or "#AARRGGBB"); <see cref="Color.Empty"/> when it gives none.
        /// </summary>
        public Color Color =>
            int.TryParse(Data.Color?.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb)
                ? Color.FromArgb(Data.Color.TrimStart('#').Length > 6 ? argb : unchecked((int)0xFF000000) | argb)
                : Color.Empty;

        public IPushPinData Data { get; }

        public string Identifier => Data.Identifier;

        public string ViewableId => Data.RawIssue?.ViewableData?.ViewableId;

        public string ViewName => Data.RawIssue?.ViewableData?.Name;

        public Guid Guid { get; }
    }
}
