using System;
namespace Autodesk.DesktopConnector.API.Utils
{
    /// <summary>
    ///     Helper class for quick null checking of objects
    /// </summary>
    internal static class Check
    {
        /// <summary>
        /// Throws an ArgumentNullException if an object is null.
        /// </summary>
        /// <param name="objectToTest">The object to test.</param>
        /// <param name="argumentName">Name of the argument used in the exception.</param>
        public static void IsNotNull(object objectToTest, string argumentName)
        {
            if (objectToTest == null) throw new ArgumentNullException(argumentName);
        }

        /// <summary>
        /// Throws an exception if the string is null or contains only whitespace
        /// </summary>
        public static void IsNotNullOrWhitespace(string objectToTest, string argumentName)
        {
            IsNotNull(objectToTest, argumentName);
            if (string.IsNullOrWhiteSpace(objectToTest))
            {
                throw new ArgumentException(argumentName + " contains whitespace", argumentName);
            }
        }
    }
}
