namespace Autodesk.Extensions.Comparison
{
    public static class HashCodeHelper
    {
        /// <summary>
        /// Combines the hash codes of the parts of a value into one, in order.
        /// </summary>
        public static int GetHashCode(params int[] hashCodes)
        {
            Check.IsNotNull(hashCodes, nameof(hashCodes));
            unchecked
            {
                var result = 17;
                foreach (var hashCode in hashCodes)
                    result = result * 31 + hashCode;
                return result;
            }
        }
    }
}
