using System;

namespace Autodesk.Extensions.Conversion
{
    public static class ConversionExtensions
    {
        /// <summary>
        /// The bytes as hexadecimal digits, two a byte.
        /// </summary>
        public static string ToHexString(this byte[] bytes)
        {
            Check.IsNotNull(bytes, nameof(bytes));
            return Convert.ToHexString(bytes);
        }
    }
}
