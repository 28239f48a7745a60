/*
 * Two issue states, Open and Answered, with default values 0 and 1.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public enum IssueStatus
    {
        Open,
        Answered
    }
}
