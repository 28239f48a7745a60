/*
 * Parses the JSON for new-issue attributes into an AccNewIssueAttributes object.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface INewIssueAttributesConverter
{
    AccNewIssueAttributes NewIssueAttributesFromJson(string newIssueAttributesJson);
}
