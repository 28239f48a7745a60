/*
 * ILogger extensions that return a wrapping logger carrying extra scope values; WithCallSite
 * builds its scope from caller information.
 */
using Autodesk.Extensions.Logging;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Microsoft.Extensions.Logging
{
    public static class LoggerExtensions
    {
        public static ILogger WithScope<TScope>(this ILogger logger, TScope scope) where TScope : IEnumerable<KeyValuePair<string, object>> =>
            new LoggerScopeExtender<TScope>(logger, scope);

        /// <summary>
        /// The compiler fills the three defaults at each call site, so the call records the calling
        /// member, file and line. Passing them explicitly overrides this.
        /// </summary>
        public static ILogger WithCallSite(this ILogger logger,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = -1) =>
            logger.WithScope(new CallerLocationLogScope(memberName, sourceFilePath, sourceLineNumber));
    }
}
