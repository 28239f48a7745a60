using System.Runtime.CompilerServices;

namespace Autodesk.Extensions.Logging
{
    /// <summary>
    /// The location of the code that constructs it, filled in by the compiler.
    /// </summary>
    public class CallerLocation : CallerLocationLogScope
    {
        public CallerLocation([CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = -1)
            : base(memberName, sourceFilePath, sourceLineNumber)
        {
        }
    }
}
