/*
 * Holds the member, file and line a log call came from and enumerates them as three name/value
 * pairs, the shape Microsoft.Extensions.Logging providers read as structured scope properties;
 * ToString gives a short readable form of the same data.
 */
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Extensions.Logging
{
    /// <summary>
    /// A log scope naming the member, file and line a log entry was written from.
    /// </summary>
    public class CallerLocationLogScope : IEnumerable<KeyValuePair<string, object>>
    {
        public CallerLocationLogScope(string memberName, string sourceFilePath, int sourceLineNumber)
        {
            MemberName = memberName;
            SourceFilePath = sourceFilePath;
            SourceLineNumber = sourceLineNumber;
        }

        public string MemberName { get; }

        public string SourceFilePath { get; }

        public int SourceLineNumber { get; }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            // Keys come from nameof, so renaming a property also renames its logged key.
            yield return new KeyValuePair<string, object>(nameof(MemberName), MemberName);
            yield return new KeyValuePair<string, object>(nameof(SourceFilePath), SourceFilePath);
            yield return new KeyValuePair<string, object>(nameof(SourceLineNumber), SourceLineNumber);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => MemberName + " at " + SourceFilePath + ":" + SourceLineNumber;
    }
}
