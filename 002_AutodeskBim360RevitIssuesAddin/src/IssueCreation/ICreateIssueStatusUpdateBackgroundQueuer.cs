/*
 * Starts a create-issue status update for the active view, and is IDisposable.
 */
using System;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface ICreateIssueStatusUpdateBackgroundQueuer : IDisposable
{
    void StartUpdate(string activeViewUniqueId, bool activeViewIs3d);
}
