/*
 * Uploads a snapshot image for an issue in three sequential steps. First it creates a storage
 * location in the project with a timestamped file name. Next it uploads the bytes to OSS at that
 * location's URN. Last it registers an attachment on the issue that points to the URN. The order
 * is required because the upload needs the URN, and the attachment refers to both the URN and the
 * file name. If any step throws, the later steps don't run and nothing already created is undone.
 * The URN is returned to the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.AccIssuesV1.Generated.Client;
using Autodesk.Bim360.Revit.Issues.Remote.Oss;
using Autodesk.ConstructionDocsV3.Generated.Client;
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    ///     Upload image to OSS storage location as part of ACC issue creation.
    /// </summary>
    public class IssueSnapshotUploader : IIssueSnapshotUploader
    {
        // OSS Object Id values.
        private const string Start = "Start";
        /// <summary>
        /// Both constants are used only as suffixes in the trace messages at the start and end of
        /// UploadIssueSnapshot.
        /// </summary>
        private const string End   = "End";

        private readonly IOssUploader              _ossUploader;
        private readonly IConstructionDocsV3Client _docsClient;
        private readonly IAccIssuesV1Client        _issuesClient;

        private readonly ILogger<IssueSnapshotUploader> _logger;
        /// <summary>
        /// Injected clock, so tests can fix the timestamp used in the file name.
        /// </summary>
        private readonly ITime                          _dateTimeProvider;

        /// <summary>
        ///     Initializes the <see cref="IssueSnapshotUploader" /> class
        /// </summary>
        public IssueSnapshotUploader(IOssUploader ossUploader, IConstructionDocsV3Client docsClient,
            IAccIssuesV1Client issuesClient, ITime dateTimeProvider,
            ILogger<IssueSnapshotUploader> logger)
        {
            // Every dependency is checked before any field is assigned, so a half-built instance
            // can't be created.
            Check.IsNotNull(ossUploader, nameof(ossUploader));
            Check.IsNotNull(docsClient, nameof(docsClient));
            Check.IsNotNull(issuesClient, nameof(issuesClient));
            Check.IsNotNull(logger, nameof(logger));
            Check.IsNotNull(dateTimeProvider, nameof(dateTimeProvider));

            _ossUploader = ossUploader;
            _docsClient = docsClient;
            _issuesClient = issuesClient;
            _dateTimeProvider = dateTimeProvider;
            _logger = logger;
        }

        /// <summary>
        ///     Creates a storage location in the project, uploads the snapshot there and attaches it to the issue.
        /// </summary>
        /// <returns>The storage urn of the uploaded snapshot.</returns>
        public async Task<string> UploadIssueSnapshot(Guid projectId, Guid issueId, byte[] snapshot, CancellationToken cancellationToken)
        {
            // Only the snapshot is checked; the project and issue Guids are sent as given.
            Check.IsNotNull(snapshot, nameof(snapshot));
            _logger.LogTrace(LogId.Start, $"{nameof(UploadIssueSnapshot)} {Start}");

            // The name uses UTC with one-second resolution, so two snapshots taken within the same
            // second get the same file name.
            string fileName = $"Snapshot_{_dateTimeProvider.GetCurrentDateTimeUtc():yyyyMMdd_HHmmss}.jpg";
            CreateStorageLocationResponse storage = await _docsClient
                .CreateStorageLocationAsync(projectId, new CreateStorageLocationRequest { FileName = fileName }, cancellationToken)
                .ConfigureAwait(false);
            // Uses the URN just returned by the storage-location call; reordering these steps
            // would leave nothing to upload to.
            await UploadObject(storage.Urn, snapshot, fileName, cancellationToken).ConfigureAwait(false);
            // The issues client takes string IDs, so both Guids are converted; the attachment
            // reuses the same file name and URN as the upload.
            await _issuesClient.CreateAttachmentsBatchAsync(projectId.ToString(), issueId.ToString(), new AttachmentsBatchPost
            {
                Attachments = new[] { new AttachmentPost { Name = fileName, Urn = storage.Urn, Type = "snapshot" } }
            }, cancellationToken).ConfigureAwait(false);

            _logger.LogTrace(LogId.Start, $"{nameof(UploadIssueSnapshot)} {End}");
            return storage.Urn;
        }

        /// <summary>
        /// Converts the storage URN into an OssObject, which is what the uploader accepts.
        /// </summary>
        private async Task UploadObject(string storageUrn, byte[] snapshot, string fileName, CancellationToken cancellationToken)
        {
            // Need OSS encoded object ID.
            var ossUrn = new OssObject(storageUrn);
            // The content type matches the .jpg file name built in UploadIssueSnapshot.
            await _ossUploader.UploadObject(ossUrn, snapshot, fileName, "image/jpeg", cancellationToken).ConfigureAwait(false);
        }
    }
}
