namespace Autodesk.DesktopConnector.API.ExtensionMethods
{
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// Extensions methods for working with a ClientBase.
    /// </summary>
    internal static class ServiceModelExtensions
    {
        private const string ProcIdMessageHeaderKey = "ProcId";

        /// <summary>
        /// Returns an OperationContextScope object that's InnerChannel.State to the client BaseClass. 
        /// </summary>
        /// <typeparam name="T">The Type of the CientBase object.</typeparam>
        /// <param name="service">The ClientBase object.</param>
        /// <returns>An OperationContextScope object.</returns>
        public static OperationContextScope GetOperationContextScopeWithProcessIdHeader<T>(
            this ClientBase<T> service) where T : class
        {
            var scope = new OperationContextScope(service.InnerChannel);
            AddProccesIdMessageHeaderToCurrentOperationContext();
            return scope;
        }

        /// <summary>
        /// Adds a ProcId message header to the current OperactionContext.
        /// </summary>
        public static void AddProccesIdMessageHeaderToCurrentOperationContext()
        {
            var procId = Process.GetCurrentProcess().Id;
            AddMessageHeaderToCurrentOperationContext(ProcIdMessageHeaderKey, procId);
        }

        /// <summary>
        /// Adds an alternate ProcId message header to the current OperactionContext.
        /// </summary>
        internal static void AddAlternateProccesIdMessageHeaderToCurrentOperationContext(int? alternateProcessId = -1)
        {
            AddMessageHeaderToCurrentOperationContext(ProcIdMessageHeaderKey, alternateProcessId);
        }

        /// <summary>
        /// Add a MessageHeader to the current OperactionContext.
        /// </summary>
        /// <typeparam name="T">The header data type.</typeparam>
        /// <param name="key">The header key.</param>
        /// <param name="value">The header value.</param>
        public static void AddMessageHeaderToCurrentOperationContext<T>(string key, T value)
        {
            var header = new MessageHeader<T>(value);
            MessageHeader untypedHeader = header.GetUntypedHeader(key, "http://schemas.autodesk.example/ws/DesktopConnectorService/v7");
            var currentContext = OperationContext.Current;
            currentContext.OutgoingMessageHeaders.Add(untypedHeader);
        }
    }
}
