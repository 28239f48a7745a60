/*
 * Forwards file checks, reads, writes and deletes to System.IO.File behind IFile, plus a helper
 * that opens a read-only stream. Each method returns or throws just as the File call does.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class FileAdapter : IFile
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        public void WriteAllText(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }

        public byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }
        
        public void Delete(string path)
        {
            File.Delete(path);
        }

        public Stream OpenForReadSync(string path)
        {
            // Opens an existing file for reading while others may keep it open for reading or
            // writing; FileMode.Open throws if the file is missing, a buffer size of 1 turns off
            // FileStream buffering, SequentialScan hints front-to-back reading, and the caller
            // must dispose the stream.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1, FileOptions.SequentialScan);
        }
    }
}
