/*
 * Selects which of two credential secrets is used.
 */
namespace Autodesk.Http
{
	public enum CredentialsSecretChoice
	{
		Secret1 = 0,
		Secret2 = 1
	}
}
