using System;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// Represents the descriptor for a pipeline handler controller.
    /// </summary>
    public class RestClientPipelineHandlerControllerDescriptor
    {
        /// <summary>
        /// The constructor arguments for controller creation.
        /// </summary>
        public object[] ConstructorArguments { get; set; }

        /// <summary>
        /// The [optional] controller factory method.
        /// </summary>
        public Func<IServiceProvider, IRestClientPipelineHandlerController> ControllerFactory { get; set; }

        /// <summary>
        /// The controller type to use.
        /// </summary>
        public Type ControllerType { get; set; }
    }
}
