/*
 * Exposes the current thread's culture and UI culture behind ICulture, reading CultureInfo afresh
 * on every access so later culture changes show up immediately.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class CultureAdapter : ICulture
    {
        public CultureInfo CurrentCulture => CultureInfo.CurrentCulture;

        /// <inheritdoc />
        public CultureInfo CurrentUICulture => CultureInfo.CurrentUICulture;
    }
}
