/*
 * Request-body marshaller that emits the held dictionary as application/x-www-form-urlencoded
 * content and lets single keys be replaced beforehand through IFormParametersOverride.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;

namespace Autodesk.Http.Fluent.Implementation
{
    public class FormContentMarshaller : IContentMarshaller<IReadOnlyDictionary<string, string>>, IFormParametersOverride
    {
        private readonly Dictionary<string, string> _parameters;
        public FormContentMarshaller(Dictionary<string, string> parameters)
        {
            Check.IsNotNull(parameters, nameof(parameters));
            _parameters = parameters;
        }


        /// <summary>
        /// This is the same dictionary instance, not a copy, so it and GetContent both reflect
        /// OverrideKey changes, and those changes also land in the caller's dictionary.
        /// </summary>
        public IReadOnlyDictionary<string,string> Original => _parameters;

        public void OverrideKey(string key, string value)
        {
            _parameters[key] = value;
        }

        public Task<HttpContent> GetContent(CancellationToken ct)
        {
            return Task.FromResult<HttpContent>(new FormUrlEncodedContent(_parameters));
        }
        
        
    }
}
