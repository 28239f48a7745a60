namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Compares two <see cref="IPushPin"/> to determine if they are of the same value
    /// </summary>
    public class PushPinEqualityComparer : IEqualityComparer<IPushPin>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first <see cref="IPushPin"/> to compare.</param>
        /// <param name="y">The second <see cref="IPushPin"/> to compare.</param>
        /// <returns>
        /// true if the specified objects are equal; otherwise, false.
        /// </returns>
        public bool Equals(IPushPin x, IPushPin y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.Guid == y.Guid;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="pushPin">The <see cref="IPushPin"/> for which a hash code is to be returned.</param>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public int GetHashCode(IPushPin pushPin)
        {
            if (pushPin == null)
            {
                throw new ArgumentNullException(nameof(pushPin));
            }

            var pushPinGuidHashCode = pushPin.Guid == Guid.Empty ? 0 : pushPin.Guid.GetHashCode();

            return pushPinGuidHashCode;
        }
    }
}
