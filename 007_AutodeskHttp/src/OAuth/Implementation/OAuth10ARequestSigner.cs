using Autodesk.Http.DevPortal;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Signs requests with OAuth 1.0a from the request's credentials.
    /// </summary>
    public class OAuth10ARequestSigner : CustomOAuth10ARequestSigner
    {
    }
}
