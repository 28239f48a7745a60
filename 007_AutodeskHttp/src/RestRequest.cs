/*
 * Empty base that typed request messages derive from; it adds nothing to RestMessage.
 */
namespace Autodesk.Http;

public abstract class RestRequest : RestMessage
{
}
