/*
 * Names each HTTP status class by its first code, such as 400.
 */
namespace Autodesk.Http
{
	public enum HttpStatusCodeRange
	{
		Informational1XX = 100,
		Success2XX = 200,
		Redirection3XX = 300,
		ClientError4XX = 400,
		ServerError5XX = 500
	}
}
