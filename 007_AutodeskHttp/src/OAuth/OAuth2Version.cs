/*
 * Lists the OAuth2 versions; V1 carries an Obsolete attribute, so using it warns.
 */
using System;

namespace Autodesk.Http.OAuth;

public enum OAuth2Version
{
    [Obsolete("Autodesk is retiring Authenticate V1")]
    V1,
    V2
}
