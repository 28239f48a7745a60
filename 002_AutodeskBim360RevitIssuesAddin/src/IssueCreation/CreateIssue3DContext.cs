/*
 * Holds, without change after construction, everything gathered when an issue is created from a
 * pick in a 3D view. This includes the project, the picked reference, the document's lineage and
 * version identifiers, the view's id and name, the document path, the pushpin camera and the
 * snapshot image. The constructor runs every argument through a guard extension before any
 * property is set, and all properties are get-only.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class CreateIssue3DContext : ICreateIssue3DContext
    {
        public CreateIssue3DContext(
            Guid pickedProject,
            IPicked3DReference reference,
            string pickedDocsLineageUrn,
            int pickedDocsVersion,
            string pickedDocsVersionUrn,
            string pickedViewUniqueId,
            string pickedViewName,
            string pickedDocsPath, 
            AccIssuePushpinCamera camera,
            byte[] snapshotImage)
        {
            // Every guard call runs before the first assignment, so a guard that rejects its
            // argument leaves no partly filled instance behind.
            pickedProject.IsNotEqual(Guid.Empty, nameof(pickedProject));
            reference.IsNotNull(nameof(reference));
            pickedDocsVersion.IsPositive(nameof(pickedDocsVersion));
            pickedDocsVersionUrn.IsNotNullOrWhitespace(nameof(pickedDocsVersionUrn));
            pickedDocsLineageUrn.IsNotNullOrWhitespace(nameof(pickedDocsLineageUrn));
            pickedViewUniqueId.IsNotNullOrWhitespace(nameof(pickedViewUniqueId));
            pickedViewName.IsNotNullOrWhitespace(nameof(pickedViewName));
            pickedDocsPath.IsNotNullOrWhitespace(nameof(pickedDocsPath));
            camera.IsNotNull(nameof(camera));
            snapshotImage.IsNotNull(nameof(snapshotImage));

            // The snapshot array is stored by reference. Changes the caller makes to it afterwards
            // also show through SnapshotImage.
            PickedProject = pickedProject;
            PickedReference = reference;
            PickedDocsLineageUrn = pickedDocsLineageUrn;
            PickedViewUniqueId = pickedViewUniqueId;
            PickedViewName = pickedViewName;
            PickedDocsPath = pickedDocsPath;
            PickedDocsVersion = pickedDocsVersion;
            PickedDocsVersionUrn = pickedDocsVersionUrn;
            Camera = camera;
            SnapshotImage = snapshotImage;
        }

        public Guid PickedProject { get; }
        public string PickedDocsLineageUrn { get; }
        public int PickedDocsVersion { get; }
        public string PickedDocsVersionUrn { get; }
        public string PickedViewUniqueId { get; }
        public string PickedViewName { get; }
        public string PickedDocsPath { get; }
        public AccIssuePushpinCamera Camera { get; }
        public byte[] SnapshotImage { get; }
        public IPicked3DReference PickedReference { get; }
    }
}
