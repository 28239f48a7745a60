namespace Autodesk.Extensions.Comparison
{
    public static class ComparisonExtensions
    {
        /// <summary>
        /// Whether the value is not null.
        /// </summary>
        public static bool IsNotNull<T>(this T value) => value != null;
    }
}
