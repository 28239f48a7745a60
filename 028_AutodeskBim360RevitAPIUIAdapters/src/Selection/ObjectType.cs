namespace Autodesk.Bim360.RevitAPIUI.Adapters.Selection;

/// <summary>
/// Specifies what type of object is being requested (whole element/point on an element/etc).
/// </summary>
public enum ObjectType
{
    /// <summary>
    /// Nothing.
    /// </summary>
    Nothing = 0,

    /// <summary>
    /// Whole element.
    /// </summary>
    WholeElement = 1,

    /// <summary>
    /// Point on element.
    /// </summary>
    PointOnElement = 2,

    /// <summary>
    /// Edge.
    /// </summary>
    Edge = 3,

    /// <summary>
    /// Face.
    /// </summary>
    Face = 4,

    /// <summary>
    /// Linked element.
    /// </summary>
    LinkedElement = 5,

    /// <summary>
    /// Subelement.
    /// </summary>
    Subelement = 6
}
