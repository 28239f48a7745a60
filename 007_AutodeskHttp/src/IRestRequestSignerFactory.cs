namespace Autodesk.Http
{
    /// <summary>
    /// An interface implemented by objects that create instances of <see cref="IRestRequestSigner"/>.
    /// </summary>
    public interface IRestRequestSignerFactory
    {
        /// <summary>
        /// Creates a new <see cref="IRestRequestSigner"/> instance from the data in the provided <see cref="RestClientOptions"/>.
        /// </summary>
        /// <param name="options">The options for the signer.</param>
        /// <returns>A non-null <see cref="IRestRequestSigner"/> instance.</returns>
        IRestRequestSigner CreateSigner(RestClientOptions options);
    }
}
