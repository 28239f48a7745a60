/*
 * Converts proxy translation results into public TranslationResult objects, each carrying the
 * derivative item id, result code and local path.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    ///     Helper class for working with TranslationResults.
    /// </summary>
    internal static class TranslationResultUtilities
    {
        public static IEnumerable<TranslationResult> FromProxy(
            this IEnumerable<Proxies.TranslationResult> translationResults)
        {
            // A null sequence returns an empty array, so callers can enumerate without a null
            // check.
            if (translationResults == null) return new TranslationResult[] { };
            var result = new List<TranslationResult>();
            result.AddRange(translationResults.Select(r => new TranslationResult(r)));
            return result;
        }
    }
}
