/*
 * Contract for uploading named, typed bytes into an OSS object.
 */
namespace Autodesk.Bim360.Revit.Issues.Remote.Oss;

public interface IOssUploader
{
    Task UploadObject(OssObject ossObject, byte[] data, string fileName, string mimeType, CancellationToken token);
}
