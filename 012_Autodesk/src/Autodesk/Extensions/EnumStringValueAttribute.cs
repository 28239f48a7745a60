using System;

namespace Autodesk.Extensions
{
    /// <summary>
    /// Base class for enum attribute that can hold a string value, not just a label.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumStringValueAttribute : Attribute
    {
        /// <summary>
        /// Constructs an enum string value attribute with the specific value.
        /// </summary>
        /// <param name="value">The string value.</param>
        public EnumStringValueAttribute(string value)
        {
            Check.IsNotNull(value, nameof(value));

            Value = value;
        }

        public string Value { get; }
    }
}
