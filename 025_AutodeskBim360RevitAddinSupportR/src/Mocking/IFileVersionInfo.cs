namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

/// <summary>
/// Read-only wrapper for accessing information about a DLL file.  Reference (not mocked): https://github.com/TestableIO/System.IO.Abstractions/blob/main/TestingHelpers/Wrappers/FileVersionInfoWrapper.cs 
/// </summary>
public interface IFileVersionInfo
{
    int FileMajorPart { get; }
    int FileMinorPart { get; }
    int FileBuildPart { get; }
    string ProductVersion { get; }
}
