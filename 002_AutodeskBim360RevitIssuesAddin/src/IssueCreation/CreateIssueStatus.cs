/*
 * Issue-creation inputs and outcome. The 3D context adds the picked reference to the general
 * context, which carries the project, Docs lineage, version and URN, the picked view, the camera
 * and the snapshot bytes. IssueCreationResult has four outcomes; Success is zero, so it is the
 * default value.
 */
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using System;
using System.Text.Json.Serialization;

#pragma warning disable CS0618 // Type or member is obsolete

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface ICreateIssue3DContext : ICreateIssueContext
{
    IPicked3DReference PickedReference { get; }
}

public interface ICreateIssueContext
{
    Guid PickedProject { get; }

    string PickedDocsLineageUrn { get; }

    int PickedDocsVersion { get; }

    string PickedDocsVersionUrn { get; }

    string PickedViewUniqueId { get; }

    string PickedViewName { get; }

    string PickedDocsPath { get; }

    Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities.AccIssuePushpinCamera Camera { get; }

    byte[] SnapshotImage { get; }
}

public enum IssueCreationResult
{
    Success = 0,
    Failure = 1,
    SnapshotFailed = 2,
    Cancelled = 3
}
