/*
 * Names the kind of value a property holds, numbered the same as the service's DataType enum, name
 * for name.
 */
namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Represents the data type of a DesktopConnector <see cref="IProperty"/>.
    /// </summary>
    public enum PropertyDataType
    {
        /// <summary>
        /// None is zero, so it is the default value. These numbers must stay the same as DataType's
        /// for the two enums to match.
        /// </summary>
        None = 0,
        String = 1,
        DateTime = 2,
        Long = 3,
        Decimal = 4,
        Boolean = 5,
        Image = 6
    }
}
