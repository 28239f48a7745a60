/*
 * A picked reference is an element unique id; the 3D variant adds global X, Y and Z coordinates.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IPicked3DReference : IPickedReference
{
    public double GlobalX { get; }
    public double GlobalY { get; }
    public double GlobalZ { get; }
}

public interface IPickedReference
{
    public string ElementUniqueId { get; }
}
