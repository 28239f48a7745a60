/*
 * Mutable pin data: identifiers, location, and a camera of eye, target and up arrays plus
 * projection settings, with a nullable orthographic height. Color is a string here, not the
 * System.Drawing.Color used by IPushPin.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinData
{
    string Identifier { get; set; }
    string ExternalId { get; set; } // Front end term for now is externalId
    string ObjectId { get; set; } // Backend interchangeable with identifier
    double[] Location { get; set; }
    double[] Eye { get; set; }
    double[] Target { get; set; }
    double[] Up { get; set; }
    bool IsOrthographic { get; set; }
    double AspectRatio { get; set; }
    double FieldOfView { get; set; }
    double[] WorldUpVector { get; set; }
    double DistanceToOrbit { get; set; }
    double? OrthographicHeight { get; set; }
    string Color { get; set; }
    public RawIssueData RawIssue { get; set; }
}
