/*
 * Lists the kinds of request signer; OAuth1a is marked obsolete.
 */
namespace Autodesk.Http
{
	public enum RequestSignerType
	{
		Custom = 0,
		[System.Obsolete("OAuth 1 support will be removed in a future version")]
		OAuth1a = 1,
		OAuth2 = 2,
		Null = 3
	}
}
