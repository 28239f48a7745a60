using Autodesk.Extensions;

namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// Builds requests whose names are taken from enum values - for instance, gateway call names
    /// </summary>
    public static class IExtendableFluentRestServiceClientExtensions
    {
        /// <summary>
        /// Builds a request, naming it with the string value the attribute assigns to the enum value
        /// </summary>
        /// <seealso cref="IExtendableFluentRestClient"/>
        /// <typeparam name="TEnum">builds request using enum request value</typeparam>
        /// <typeparam name="TEnumAttribute">holds the string value of each enum member</typeparam>
        /// <param name="client"></param>
        /// <param name="requestLogId"></param>
        /// <returns></returns>
        public static ISelectMethod BuildRequest<TEnum, TEnumAttribute>(this IExtendableFluentRestClient client, TEnum requestLogId)
            where TEnum : struct
            where TEnumAttribute : EnumStringValueAttribute
        {
            Check.IsNotNull(client, nameof(client));

            return client.BuildRequest(Extensions.Enum<TEnum>.ToStringRequired<TEnumAttribute>(requestLogId));
        }
    }
}
