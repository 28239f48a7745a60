using Autodesk.Bim360.RevitAPIUI.Adapters;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    /// <summary>
    /// A request coordinator is responsible for creating and executing all incoming requests.
    /// It executes the handlers for each request type within the Revit framework.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RequestCoordinator : IRequestCoordinator
    {
        private readonly ConcurrentQueue<IRequest> _requests = new ConcurrentQueue<IRequest>();
        private readonly IRequestHandlerFactory _requestHandlerFactory;
        private readonly ILogger _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestCoordinator"/> class.
        /// </summary>
        /// <param name="requestHandlerFactory">The factory for creating requests handler based on request.</param>
        /// <param name="logger">The logger adapter.</param>
        public RequestCoordinator(IRequestHandlerFactory requestHandlerFactory, ILogger logger)
        {
            _requestHandlerFactory = requestHandlerFactory;
            _logger = logger;
        }

        /// <inheritdoc/>
        public string GetName()
        {
            return "Revit BIM 360 Issues Add-in";
        }

        /// <inheritdoc/>
        public IRequestCoordinator Make(IRequest request)
        {
            _requests.Enqueue(request);
            return this;
        }

        /// <inheritdoc/>
        public void Execute(IUIApplication uiApplication)
        {
            if (uiApplication is null)
            {
                throw new ArgumentNullException(nameof(uiApplication));
            }

            var request = Take();

            while (request != null)
            {
                try
                {
                    if (!request.IsBatchable || _requests.All(x => x.GetType() != request.GetType()))
                    {
                        _logger.LogInformation($"Executing request of type {request.GetType().FullName}");
                        _requestHandlerFactory.Create(request).Execute(uiApplication);
                    }
                    else
                    {
                        _logger.LogInformation($"Skipping request of type {request.GetType().FullName}");
                    }
                }
                catch (Exception exception)
                {
                    Log(exception, request);
                    throw;
                }

                request = Take();
            }
        }

        private void Log(Exception exception, IRequest request)
        {
            _logger.LogError(exception, $"Error occurred while executing request: {request}");
        }

        private IRequest Take()
        {
            _requests.TryDequeue(out var request);
            return request;
        }
    }
}
