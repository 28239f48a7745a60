using System;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline
{
    /// <summary>
    /// An object that defines the contract for retrying a request after a token expires.
    /// </summary>
    public interface IExpiringTokenRetryHandler
    {
        /// <summary>
        /// Executes the <paramref name="action"/> asynchronously, retrying if the request's token has expired.
        /// </summary>
        /// <param name="context">The REST client's context for sending a request.</param>
        /// <param name="action">The action to perform.</param>
        /// <returns>When the task completes, the action has completed, either succeeding or failing by raising an exception.</returns>
        Task Execute(IRestClientContext context, Func<Task> action);
    }
}
