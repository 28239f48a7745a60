using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;
using Nito.AsyncEx;
using Microsoft.Extensions.DependencyInjection;
namespace Autodesk.Bim360.Revit.Issues.Addin.Background
{
    /// <summary>
    /// Creates a background queue that can be used for execution off the main Revit thread.
    /// <para>
    /// Note that cancellation is not provided. This one-way communication semantic is intentional.
    /// All cancellation should be done inside task itself.
    /// </para>
    /// </summary>
    [UsedImplicitly]
    public class BackgroundQueue : IBackgroundQueue
    {
        readonly AsyncProducerConsumerQueue<Task> _taskQueue;
        readonly Task _waiting;
        readonly ILogger _logger;
        readonly IServiceProvider _provider;
        const string ExceptionLoggedKey = "BackgroundExceptionAlreadyLogged";
        /// <summary>
        /// Create the background queue.
        /// </summary>
        /// <param name="logger">Logger.</param>
        /// <param name="provider">The service container to use for creating scoped instances.</param>
        public BackgroundQueue(ILogger logger, IServiceProvider provider)
        {
            Check.IsNotNull(logger, nameof(logger));
            Check.IsNotNull(provider, nameof(provider));
            _logger = logger;
            _provider = provider;
            _taskQueue = new AsyncProducerConsumerQueue<Task>();
            _waiting = Processing();
        }
        /// <summary>
        /// Add a task to the queue.
        /// </summary>
        /// <param name="val">The task to queue.</param>
        /// <remarks>
        /// <para>This implementation executes the <see cref="AsyncProducerConsumerQueue{T}"/> synchronously.
        /// Ideally it should be an asynchronous operation. Keep this in mind when calling this method in
        /// asynchronous contexts.</para>
        /// </remarks>
        public void Add(Task val)
        {
            Check.IsNotNull(val, nameof(val));
            _taskQueue.Enqueue(val, CancellationToken.None);
        }
        /// <inheritdoc cref="Add(System.Threading.Tasks.Task)"/>
        public async Task AddAsync(Task val)
        {
            Check.IsNotNull(val, nameof(val));
            await _taskQueue.EnqueueAsync(val, CancellationToken.None).ConfigureAwait(false);
        }
        /// <summary>
        /// Create a scope <see cref="IServiceProvider">service provider</see> around the given operation, 
        /// adding it as a background task to the queue.
        /// </summary>
        /// <param name="taskCreator">Operation to run.</param>
        /// <remarks>The given function should not be a method group.</remarks>
        public void AddScoped(Func<IServiceProvider, CancellationToken, Task> taskCreator)
        {
            var enqueuedTask = Task.Run(async () => await RunScopedTask(null, taskCreator).ConfigureAwait(false));
            Add(enqueuedTask);
        }
        /// <summary>
        /// Create a scope <see cref="IServiceProvider">service provider</see> around the given operation, 
        /// adding it as a background task to the queue.
        /// <para>The actual work will be done on a background thread, while the scope creation will be done on the caller's thread.</para>
        /// </summary>
        /// <param name="taskCreator">Operation to run.</param>
        /// <remarks>The given function should not be a method group.</remarks>
        public async Task AddScopedAsync(Func<IServiceProvider, CancellationToken, Task> taskCreator)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            var enqueuedTask = Task.Run(async () => await RunScopedTask(taskCompletionSource, taskCreator).ConfigureAwait(false));
            await AddAsync(enqueuedTask).ConfigureAwait(false);
            await taskCompletionSource.Task.ConfigureAwait(false);
        }
        private async Task RunScopedTask(TaskCompletionSource<bool> outerCompletionSource, Func<IServiceProvider, CancellationToken, Task> taskCreator)
        {
            Check.IsNotNull(taskCreator, nameof(taskCreator));
            using (var scope = _provider.CreateScope())
            {
                try
                {
                    outerCompletionSource?.SetResult(true);
                    await taskCreator(scope.ServiceProvider, CancellationToken.None).ConfigureAwait(false);
                }
                catch (Exception ex) when(!(ex is OperationCanceledException) && LogScopedFailure(ex))
                {
                    throw; // Cannot be reached, as LogScopedFailure always returns false.
                }
            }
        }
        /// <summary>
        /// Tells the background thread to start completing the background task queue.
        /// </summary>
        /// <returns>A task that completes when all existing tasks are complete and there are no ongoing tasks.</returns>
        /// <remarks>If a new task is created after completions is started, that task may not run.
        /// It may feel like this action should happen when the queue is disposed, however unfortunately there 
        /// can be situations where the addin will be unloaded before Dispose() is called. By making it asynchronous,
        /// however, we ensure that background tasks can be completed on the main thread before that happens.</remarks>
        public async Task Complete()
        {
            _taskQueue.CompleteAdding();
            await _waiting.ConfigureAwait(false);
        }
        private async Task Processing()
        {
            while (await _taskQueue.OutputAvailableAsync().ConfigureAwait(false))
            {
                var nextTask = await _taskQueue.DequeueAsync().ConfigureAwait(false);
                try
                {
                    await ProcessNextTask(nextTask).ConfigureAwait(false);
                }
                catch { } // Exceptions are already logged in ProcessNextTask, this just prevents
                          // the whole background queue from breaking.
            }
        }
        private async Task ProcessNextTask(Task nextTask)
        {
            try
            {
                // Need to call ConfigureAwait(false) here, otherwise the completions hang due to Dispose() happening on
                // the main thread.
                await nextTask.ConfigureAwait(false);
            }
            catch (OperationCanceledException cancel)
            {
                _logger.WithCallSite().LogDebugException("Background task cancelled", cancel);
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(ExceptionLoggedKey))
                    _logger.WithCallSite().LogException("Failure during background task", ex);
            }
        }
        bool LogScopedFailure(Exception e)
        {
            // Even though _waiting has a try catch inside it that prevents exceptions from breaking the queue,
            // _waiting is not run from the context of the background task and so it cannot see this exception
            if (!e.Data.Contains(ExceptionLoggedKey))
                _logger.WithCallSite().LogException("Failure during background operation", e);
            e.Data[ExceptionLoggedKey] = true;
            return false;
        }
    }
}
