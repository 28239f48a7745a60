namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

using System.IO;

public interface IFile
{
    bool Exists(string path);

    /// <exception cref="FileNotFoundException">The file cannot be found.</exception>
    /// <exception cref="DirectoryNotFoundException">The path is invalid, such as being on an unmapped drive.</exception>
    /// <exception cref="IOException">An I/O error occurred while opening the file.</exception>
    /// <exception cref="UnauthorizedAccessException">Path specified a file that is read-only. -or- This operation is not supported on the current
    /// platform. -or- path specified a directory. -or- The caller does not have the required permission.</exception>
    /// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more invalid characters. -or- path refers to a non-file device,
    /// such as "con:", "com1:", "lpt1:", etc.</exception>
    /// <exception cref="NotSupportedException">path refers to a non-file device, such as "con:", "com1:", "lpt1:", etc. in an unsupported context.</exception>
    /// <exception cref="ArgumentNullException">path is null.</exception>
    /// <exception cref="PathTooLongException">The specified path, file name, or both exceed the system-defined maximum length.</exception>
    string ReadAllText(string path);
    void WriteAllText(string path, string contents);

    byte[] ReadAllBytes(string path);

    void Delete(string path);

    Stream OpenForReadSync(string path);
}
