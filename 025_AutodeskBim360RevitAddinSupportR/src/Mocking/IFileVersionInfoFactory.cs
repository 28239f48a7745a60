namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

/// <summary>
/// Exposes a way to get a file's FileVersionInfo.
/// Reference (not mocked): https://github.com/TestableIO/System.IO.Abstractions/blob/main/System.IO.Abstractions/FileVersionInfoFactory.cs 
/// </summary>
public interface IFileVersionInfoFactory
{
    IFileVersionInfo GetVersionInfo(string path);
}
