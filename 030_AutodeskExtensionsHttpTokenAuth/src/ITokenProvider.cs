/*
 * Supplies the Authorization header value that the handler sets on each request.
 */
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Extensions.Http.TokenAuth;

public interface ITokenProvider
{
    Task<AuthenticationHeaderValue> GetAuthenticationHeader(CancellationToken cancellationToken);
}
