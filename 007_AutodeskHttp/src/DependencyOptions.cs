/*
 * Selects the OAuth2 version for dependent components, defaulting to V2.
 */
using Autodesk.Http.OAuth;

namespace Autodesk.Http
{
    public class DependencyOptions
    {
        public OAuth2Version OAuth2Version { get; set; } = OAuth2Version.V2;
    }
}
