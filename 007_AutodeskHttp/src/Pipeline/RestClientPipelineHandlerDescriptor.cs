using System;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Represents the descriptor for a pipeline handler.
    /// </summary>
    public class RestClientPipelineHandlerDescriptor
    {
        /// <summary>
        /// The constructor arguments for the handler.
        /// </summary>
        public object[] ConstructorArguments { get; set; }

        /// <summary>
        /// A handler factory instead of constructor info.
        /// </summary>
        public Func<IServiceProvider, IRestClientPipelineHandler> HandlerFactory { get; set; }

        /// <summary>
        /// The handler type to instantiate.
        /// </summary>
        public Type HandlerType { get; set; }

        /// <summary>
        /// The [optional] controller for the handler.
        /// </summary>
        public RestClientPipelineHandlerControllerDescriptor ControllerDescriptor { get; set; }
    }
}
