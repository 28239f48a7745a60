using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Http.Fluent;

namespace Autodesk.Http
{
	/// <summary>
	/// Provides functionality to do resumable downloads when downloading streams
	/// </summary>
	public interface IResumableStreamCopier
	{
		/// <summary>
		/// Copies a stream from BlobClient to destination, automatically continuing if something fails during the copy
		/// </summary>
		/// <param name="destination">The destination to copy to</param>
		/// <param name="bufferSize">size of the buffer to copy with.</param>
		/// <param name="progress">Optional, provides feedback on bytes receieved</param>
		/// <param name="initialRequestFunc">Provides the creation of the HttpRequestMessage</param>
		/// <param name="rangeRequestFunc">Provides the creation of the HttpRequestMessage for range requests</param>
		/// <param name="ct">Token to indicate cancellation. Will cancel all downloads immediately</param>
		Task<DownloadHeaderObjectDetails> StreamInto(Stream destination, int bufferSize, IProgress<long> progress, Func<CancellationToken, Task<StreamResponse>> initialRequestFunc, Func<long, CancellationToken, Task<StreamResponse>> rangeRequestFunc, CancellationToken ct);
	}
}
