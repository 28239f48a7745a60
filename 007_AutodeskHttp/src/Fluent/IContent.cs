using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Fluent.Implementation;
using Newtonsoft.Json;

namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// Provides a portion of the <see cref="IInvoke"/> fluent route that appends an output body to the outbound request
	/// </summary>
	public interface IContent
	{
		/// <summary>
		/// Uses a <see cref="IContentMarshaller"/> to produce a <see cref="HttpContent"/> to set as the Http Request content body
		/// </summary>
		/// <param name="marshaller">A <see cref="IContentMarshaller"/> with conversion code to a <see cref="HttpContent"/> request body</param>
		IInvoke SendingBody(IContentMarshaller marshaller);
		/// <summary>
		/// Uses the specified marshalling callback to produce a <see cref="HttpContent"/> to set as the Http Request content body
		/// </summary>
		/// <param name="content">A callback to produce a <see cref="HttpContent"/> request body</param>
		IInvoke SendingBody(Func<HttpContent> content);

		/// <summary>
		/// Uses the specified asynchronous marshalling callback to produce a <see cref="HttpContent"/> to set as the Http Request content body.
		/// Similar to <see cref="SendingBody(Func{HttpContent})"/>
		/// </summary>
		/// <param name="content">A callback to produce a <see cref="HttpContent"/> request body</param>
		IInvoke SendingBody(Func<CancellationToken, Task<HttpContent>> content);

		/// <summary>
		/// Sets a specific string body as the Http request content body
		///
		///	This leverages the <see cref="StringContent" /> class to produce the Http Request body to send.
		/// </summary>
		/// <remarks>
		/// <para/>
		/// Normally, the string content class will use UTF8 encoding, but this method allows the application to set the outbound <see cref="System.Text.Encoding"/>
		/// </remarks>
		/// <param name="body"></param>
		IInvoke SendingStringBody(string body);
		/// <summary>
		/// Sets a specific string body as the Http request content body
		///
		///	This leverages the <see cref="StringContent" /> class to produce the Http Request body to send.
		/// </summary>
		/// <param name="body">The string body of the content</param>
		/// <param name="encoding">Encoding to use in transmitting the body to the bits transmitted to the <see cref="RestClientOptions.BaseUri"/></param>
		IInvoke SendingStringBody(string body, System.Text.Encoding encoding);

		/// <summary>
		/// Converts an object body into JSON and sends it as the body of the Http request using the <see cref="StringContent" /> and the JSON <see cref="MediaTypeNames.Application.Json" /> media type.
		/// If a <paramref name="serializerSettings" /> is provided, it will be used. Otherwise, JSON settings are derived from the JSON serialize settings
		/// specified by <see cref="RestClientOptions.JsonSettings" />.
		/// </summary>
		/// <param name="body">An object that will literally be transformed into a JSON representation and sent as an Http Request body</param>
		/// <param name="serializerSettings">JsonSerializerSettings to be used when serializing the object to JSON</param>
		IInvoke SendingJsonBody(object body, Maybe<JsonSerializerSettings> serializerSettings = default);

		/// <summary>
		/// Encodes a key/value pair dictionary as form values in the Http Request body using the <see cref="FormUrlEncodedContent" /> class.
		/// </summary>
		/// <param name="formParameters">A collection of key/value pairs that are encoded into the Request body</param>
		IInvoke SendingFormBody(Dictionary<string, string> formParameters);

		/// <summary>
		/// Sends a <see cref="Stream"/> as the body of the Http Request using the <see cref="StreamContent" /> class.
		/// </summary>
		/// <param name="stream">A stream to transmit in the request body</param>
		IInvoke SendingStreamBody(Stream stream);

		/// <summary>
		/// Sends a <see cref="Stream"/> as the body of the Http Request using the <see cref="StreamContent" /> class.
		/// </summary>
		/// <param name="streamGettor">A function that returns a stream to transmit in the request body (useful for signing based on the content of the stream)</param>
		IInvoke SendingStreamBody(Func<Stream> streamGettor);

		/// <summary>
		/// Ensures that the request does not have a Http Request body that will be transmitted by the <see cref="HttpClient"/>
		/// </summary>
		/// <remarks>
		/// Per the W3 HTTP specfication, a GET request should not have a defined request body (therefore, this would be the reason why you would call this method for a GET request
		/// since it is possible that a request body is created elsewhere in call stack of requests). Additionally, since a Request body defines the Content Headers (e.g.  Content-Type, Content-Length)
		/// it is often desireable to not define ANY Content-based headers or else you run the risk of your application being out of compliance.
		/// </remarks>
		IInvoke SendingNoBody { get; }
	}
}
