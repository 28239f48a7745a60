/*
 * Holds the mutable request-side state of one REST call: credentials, HTTP message, marshaller,
 * request, name, signer and optional timeout.
 */
using System;
using System.Net.Http;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http
{
	public interface IRestRequestContext
	{
		IRestRequestCredentials Credentials { get; set; }

		HttpRequestMessage? HttpRequest { get; set; }

		IRestRequestMarshaller Marshaller { get; set; }

		RestRequest Request { get; set; }

		string RequestName { get; set; }

		IRestRequestSigner Signer { get; set; }

		TimeSpan? Timeout { get; set; }
	}
}
