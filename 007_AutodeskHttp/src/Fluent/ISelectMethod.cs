namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// Provides selections for the HTTP method of the outbound request
	/// </summary>
	public interface ISelectMethod
	{
		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/GET">HTTP Method Documentation</see>
		IBuildPath GET { get; }

		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/HEAD">HTTP Method Documentation</see>
		IBuildPath HEAD { get; }

		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/OPTIONS">HTTP Method Documentation</see>
		IBuildPath OPTIONS { get; }

		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/PATCH">HTTP Method Documentation</see>
		IBuildPath PATCH { get; }

		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/POST">HTTP Method Documentation</see>
		IBuildPath POST { get; }

		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/PUT">HTTP Method Documentation</see>
		IBuildPath PUT { get; }

		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/DELETE">HTTP Method Documentation</see>
		IBuildPath DELETE { get; }

		/// <see href="https://developer.mozilla.org/en-US/docs/Web/HTTP/Methods/TRACE">HTTP Method Documentation</see>
		IBuildPath TRACE { get; }
	}
}
