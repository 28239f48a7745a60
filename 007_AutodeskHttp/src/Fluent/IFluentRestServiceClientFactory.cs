namespace Autodesk.Http.Fluent
{
    /// <summary>
    /// Interface that a class should implement to create instances of <see cref="IFluentRestServiceClient"/>.
    /// </summary>
    public interface IFluentRestServiceClientFactory
    {
        /// <summary>
        /// Creates a new <see cref="IFluentRestServiceClient"/> instance.
        /// </summary>
        /// <param name="options">The options to use with the client.</param>
        /// <returns>A new <see cref="IFluentRestServiceClient"/> instance.</returns>
        IFluentRestServiceClient Create(RestClientOptions options);
    }
}
