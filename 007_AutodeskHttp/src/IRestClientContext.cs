using System;
using System.Collections.Generic;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http
{
	public interface IRestClientContext: IDisposable
	{
		IRestRequestClientPipeline Pipeline { get; }

		IRestRequestContext RequestContext { get; }

		IRestResponseContext ResponseContext { get; }

		IRuntimeContext RuntimeContext { get; }

		IServiceProvider RequestProvider { get; }

		/// <summary>
		/// General purpose metadata that can be passed along from handler to handler in the request pipeline.
		/// </summary>
		IDictionary<string, object> Properties { get; }
	}
}
