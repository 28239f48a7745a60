/*
 * A RestRequest subtype that declares nothing beyond a parameterless constructor.
 */
using System.Net.Http;

namespace Autodesk.Http.Fluent.Implementation
{
	public class MarshalledRequest : RestRequest
	{
	    public MarshalledRequest()
	    {
	    }
	}
}
