/*
 * Deserializes a JSON string into the attributes for a new issue using the ParseJson extension,
 * with no further validation here.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class NewIssueAttributesConverter : INewIssueAttributesConverter
    {
        public AccNewIssueAttributes NewIssueAttributesFromJson(string newIssueAttributesJson)
        {
            return newIssueAttributesJson.ParseJson<AccNewIssueAttributes>();
        }
    }
}
