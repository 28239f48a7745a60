/*
 * Turns an HTTP response body into an ApigeeException when the body parses as a gateway error, and
 * yields null otherwise. TryCreateApigeeException calls TryCreateApigeeError, which wraps
 * CreateApigeeError and turns any exception from reading or deserializing into null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Extensions;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Autodesk.Http.DevPortal
    {
    [PublicAPI]
    public static class ApigeeErrorParsing
        {
        /// <summary>
        /// Strict settings: MaxDepth 1 makes nesting beyond the top-level object fail, and
        /// MissingMemberHandling.Error fails on any unknown key, so only a flat body with known
        /// keys counts as a gateway error; TypeNameHandling.None keeps type metadata from choosing
        /// the type.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
            {
            MaxDepth = 1,
            MissingMemberHandling = MissingMemberHandling.Error,
            TypeNameHandling = TypeNameHandling.None
            };

        [PublicAPI]
        public static async Task<ApigeeException> TryCreateApigeeException([NotNull] HttpResponseMessage response)
            {
            response.IsNotNull(nameof(response));
            var error = await TryCreateApigeeError(response).ConfigureAwait(false);
            // Null means the body was not a gateway error, and callers must handle it.
            return error != null
                ? new ApigeeException(response, error)
                : null;
            }

        private static async Task<ApigeeError> TryCreateApigeeError(HttpResponseMessage response)
           {
           response.IsNotNull(nameof(response));
            try
                {
                var error = await CreateApigeeError(response).ConfigureAwait(false);
                return error;
                }
            catch (Exception)
                {
                // Every failure, including a read error or a missing required field, becomes null
                // here.
                return null;
                }
            }

        private static async Task<ApigeeError> CreateApigeeError(HttpResponseMessage response)
            {
            response.IsNotNull(nameof(response));
            var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return JsonConvert.DeserializeObject<ApigeeError>(json, JsonSettings);
            }

        }
    }
