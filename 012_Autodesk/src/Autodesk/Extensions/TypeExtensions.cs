using System;
using System.Reflection;

namespace Autodesk.Extensions
{
    public static class TypeExtensions
    {
        #region AutoFac Compatibility Extensions

        /// <summary>
        /// Obtains the <c>Assembly</c> that the specified <paramref name="type"/> is declared in.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> of interest.</param>
        /// <returns>The <see cref="Assembly"/> that contains the <paramref name="type"/>.</returns>
        [Obsolete("This method will be retired in a future iteration as it is now part of NET Standard 2.0.")]
        public static Assembly GetAssembly(Type type)
        {
            Check.IsNotNull(type, nameof(type));

            return IntrospectionExtensions.GetTypeInfo(type).Assembly;
        }

        /// <summary>
        /// Retrieves a value that indicates whether the current <see cref="Type"/> is the declaration
        /// of a generic type.
        /// </summary>
        /// <param name="type">The current <see cref="Type"/>.</param>
        /// <returns><c>true</c>, if the current <paramref name="type"/> is generic; otherwise <c>false</c>.</returns>
        [Obsolete("This method will be retired in a future iteration as it is now part of NET Standard 2.0.")]
        public static bool IsGenericType(this Type type)
        {
            Check.IsNotNull(type, nameof(type));

            return IntrospectionExtensions.GetTypeInfo(type).IsGenericType;
        }

        /// <summary>
        /// Retrieves a value that indicates whether the current <see cref="Type"/> is
        /// an enum.
        /// </summary>
        /// <param name="type">The current <see cref="Type"/>.</param>
        /// <returns><c>true</c>, if the current <paramref name="type"/> is an enum; otherwise <c>false</c>.</returns>
        [Obsolete("This method will be retired in a future iteration as it is now part of NET Standard 2.0.")]
        public static bool IsEnum(this Type type)
        {
            Check.IsNotNull(type, nameof(type));

            return IntrospectionExtensions.GetTypeInfo(type).IsEnum;
        }

        /// <summary>
        /// Converts a Type object to its corresponding TypeCode. Emulates the `TypeCode` property available
        /// in the full .NET Framework on .NET Standard / .NET Core.
        /// </summary>
        /// <param name="type">The Type to convert to a TypeCode.</param>
        /// <returns>The enumerated constant that is the TypeCode of the class or value type that is represented by the specified Type object. TypeCode.Empty for null reference (Nothing in Visual Basic).</returns>
        [Obsolete("This method will be retired in a future iteration as it is now part of NET Standard 2.0.")]
        public static TypeCode GetTypeCode(Type type)
        {
            if (type == null)
            {
                return TypeCode.Empty;
            }
            else if (type == typeof(int))
            {
                return TypeCode.Int32;
            }
            else if (type == typeof(string))
            {
                return TypeCode.String;
            }
            else if (type == typeof(char))
            {
                return TypeCode.Char;
            }
            else if (type == typeof(bool))
            {
                return TypeCode.Boolean;
            }
            else if (type == typeof(byte))
            {
                return TypeCode.Byte;
            }
            else if (type == typeof(DateTime))
            {
                return TypeCode.DateTime;
            }
            else if (type == typeof(sbyte))
            {
                return TypeCode.SByte;
            }
            else if (type == typeof(short))
            {
                return TypeCode.Int16;
            }
            else if (type == typeof(ushort))
            {
                return TypeCode.UInt16;
            }
            else if (type == typeof(uint))
            {
                return TypeCode.UInt32;
            }
            else if (type == typeof(long))
            {
                return TypeCode.Int64;
            }
            else if (type == typeof(ulong))
            {
                return TypeCode.UInt64;
            }
            else if (type == typeof(float))
            {
                return TypeCode.Single;
            }
            else if (type == typeof(double))
            {
                return TypeCode.Double;
            }
            else if (type == typeof(decimal))
            {
                return TypeCode.Decimal;
            }
            else if (IntrospectionExtensions.GetTypeInfo(type).IsEnum)
            {
                return GetTypeCode(Enum.GetUnderlyingType(type));
            }
            return  TypeCode.Object;
        }

        #endregion
    }
}
