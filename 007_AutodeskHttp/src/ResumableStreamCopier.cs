/*
 * Downloads a response body into a destination stream. When a read throws IOException, it requests
 * the rest with a range request starting at the byte count written so far, then continues copying.
 * Caching, disposition and ETag headers come from the first response only. One pooled buffer
 * serves all reads, progress gets the running total after each read, and each replaced response
 * and tracing span is disposed.
 */
using System;
using System.Buffers;
using System.IO;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.OpenTracing;
using Autodesk.Http.Fluent;
using Autodesk.Http.Tracing;

namespace Autodesk.Http;

public class ResumableStreamCopier : IResumableStreamCopier
{
    private readonly IOpenClientTracer _tracer;

    public ResumableStreamCopier(IOpenClientTracer tracer)
    {
        Check.IsNotNull(tracer, nameof(tracer));
        _tracer = tracer;
    }

    public enum CopyState
    {
        ReadSuccess,
        ReadComplete,
        ReadFailure
    }

    public async Task<DownloadHeaderObjectDetails> StreamInto(
        Stream destination, int bufferSize,
        IProgress<long> progress,
        Func<CancellationToken, Task<StreamResponse>> initialRequestFunc,
        Func<long, CancellationToken, Task<StreamResponse>> rangeRequestFunc,
        CancellationToken ct
    )

    {
        Check.IsNotNull(initialRequestFunc, nameof(initialRequestFunc));
        Check.IsNotNull(rangeRequestFunc, nameof(rangeRequestFunc));

        var dlHeaderDetails = new DownloadHeaderObjectDetails();

        var currentResponse = await initialRequestFunc(ct).ConfigureAwait(false);

        try
        {
            // A header that is absent or fails to parse leaves the matching detail unset instead
            // of failing the download.
            if (currentResponse.Headers.ContainsKey(HeaderNames.CacheControl) && CacheControlHeaderValue.TryParse(currentResponse.Headers[HeaderNames.CacheControl], out var cacheControl))
            {
                dlHeaderDetails.CacheControl = cacheControl;
            }

            if (currentResponse.Headers.ContainsKey(HeaderNames.ContentDisposition) && ContentDispositionHeaderValue.TryParse(currentResponse.Headers[HeaderNames.ContentDisposition], out var contentDisposition))
            {
                dlHeaderDetails.ContentDisposition = contentDisposition;
            }

            if (currentResponse.Headers.ContainsKey(HeaderNames.ETag))
            {
                dlHeaderDetails.ETag = currentResponse.Headers[HeaderNames.ETag];
            }

            var tracingScope = _tracer.CreateActiveClientSpan(
                Tracing.OpenTracingConstants.OperationGetDownloadStream
            );

            // Rent may return an array longer than bufferSize, and the copy reads up to
            // buffer.Length, so a single read can exceed the requested size.
            var buffer = ArrayPool<byte>.Shared.Rent(bufferSize);

            try
            {
                long writtenSoFar = 0;
                long writtenAtLastResume = -1;

                while (true)
                {
                    var copied = await InternalCopyAsync(currentResponse.Body, tracingScope, buffer, destination, ct).ConfigureAwait(false);

                    // Example: with 8192-byte reads, three full reads followed by a failure resume
                    // the range at 24576, and later reads keep adding to that total.
                    writtenSoFar += copied.numWritten;
                    progress?.Report(writtenSoFar);

                    if (copied.state == CopyState.ReadComplete)
                    {
                        // if success, we're complete with our null-read
                        break;
                    }

                    // A failure triggers another range request, unless nothing was written since the
                    // previous range request, in which case the download fails with an exception.
                    if (copied.state == CopyState.ReadFailure)
                    {
                        if (writtenSoFar == writtenAtLastResume)
                        {
                            throw new IOException("The download could not be resumed.");
                        }

                        writtenAtLastResume = writtenSoFar;

                        // dispose so we don't initiatlize a named tracer twice
                        tracingScope.Dispose();
                        tracingScope = null;

                        // The new response is fetched before the old one is disposed, so if the
                        // range request throws, the outer finally block still disposes the old
                        // response.
                        var resumedResponse = await rangeRequestFunc(writtenSoFar, ct).ConfigureAwait(false);
                        currentResponse.Dispose();
                        currentResponse = resumedResponse;

                        tracingScope = _tracer.CreateActiveClientSpan(
                            Tracing.OpenTracingConstants.OperationGetDownloadStream
                        );
                    }
                }
            }
            catch (Exception ex) when (tracingScope.IgnoreAndTag(ex))
            {
            }
            finally
            {
                tracingScope?.Dispose();
                ArrayPool<byte>.Shared.Return(buffer);
            }
        }
        finally
        {
            currentResponse.Dispose();
        }

        return dlHeaderDetails;
    }

    private async Task<(CopyState state, int numWritten)> InternalCopyAsync(
        Stream incoming,
        IOpenTracingScope currentTracer,
        byte[] buffer,
        Stream destination,
        CancellationToken ct
    )
    {
        int bytesRead;
        try
        {
            bytesRead = await incoming.ReadAsync(buffer, 0, buffer.Length, ct).ConfigureAwait(false);

            // A zero-byte read marks the end of the body.
            if (bytesRead is 0)
            {
                return (CopyState.ReadComplete, 0);
            }
        }
        catch (IOException ioEx)
        {
            // Only an IOException from reading counts as a broken connection: it is tagged on the
            // span and reported as a failure with nothing written. Other exceptions, including
            // write errors, propagate.
            currentTracer.IgnoreAndTag(ioEx);
            return (CopyState.ReadFailure, 0);
        }

        await destination.WriteAsync(buffer, 0, bytesRead, ct).ConfigureAwait(false);

        return (CopyState.ReadSuccess, bytesRead);
    }
}
