/*
 * Holds a REST call's response-side state: the raw HTTP response, optional marshaller, marshalled
 * response and expected type.
 */
using System;
using System.Net.Http;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http
{
	public interface IRestResponseContext
	{
		HttpResponseMessage? HttpResponse { get; set; }

		IMarshaller<HttpResponseMessage, RestResponse>? Marshaller { get; set; }

		RestResponse? Response { get; set; }

		Type ResponseType { get; set; }
	}
}
