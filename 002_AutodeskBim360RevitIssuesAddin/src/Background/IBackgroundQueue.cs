using System;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.Background
{
    /// <summary>
    /// A service responsible for maintaining a queue of background operations that can be executed off the main Revit thread. This can be run with the Revit
    /// thread suspended.
    /// </summary>
    public interface IBackgroundQueue
    {
        /// <summary>
        /// Create a scope <see cref="IServiceProvider">service provider</see> around the given operation, 
        /// adding it as a background task to the queue.
        /// </summary>
        /// <param name="taskCreator">Operation to run.</param>
        /// <remarks>The given function should not be a method group.</remarks>
        void AddScoped(Func<IServiceProvider, CancellationToken, Task> taskCreator);
        /// <summary>
        /// Create a scope <see cref="IServiceProvider">service provider</see> around the given operation, 
        /// adding it as a background task to the queue.
        /// <para>The actual work will be done on a background thread, while the scope creation will be done on the caller's thread.</para>
        /// </summary>
        /// <param name="taskCreator">Operation to run.</param>
        /// <remarks>The given function should not be a method group.</remarks>
        Task AddScopedAsync(Func<IServiceProvider, CancellationToken, Task> taskCreator);
        /// <summary>
        /// Tells the background thread to start completing the background task queue.
        /// </summary>
        /// <returns>A task that completes when all existing tasks are complete and there are no ongoing tasks.</returns>
        /// <remarks>If a new task is created after the completions is started, that task may not run.
        /// It may feel like this action should happen when the queue is Disposed, however unfortunately there 
        /// can be situations where the addin will be unloaded before Dispose() is called.</remarks>
        Task Complete();
    }
}
