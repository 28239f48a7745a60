/*
 * Layers dependency-injection scopes over the shared event queue: each unit resolves a TScoped
 * service from a fresh service scope and calls its Execute on the queue's worker. Before the scope
 * is created, the queue's UI application is pushed onto the application context, so services built
 * inside the scope can read it as Current. Disposal runs in reverse order: the scoped holder and
 * its scope first, then the context push. Post variants send failures to the exception dispatcher,
 * while ExecuteAsync variants return the result or rethrow to the awaiting caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

#pragma warning disable SA1130

public class ScopedRevitEventQueue : IScopedRevitEventQueue
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IRevitEventQueue _eventQueue;
    private readonly IRevitUIApplicationContext _appContext;

    public ScopedRevitEventQueue(IServiceProvider serviceProvider, IRevitEventQueue eventQueue,
        IRevitUIApplicationContext appContext)
    {
        Check.IsNotNull(serviceProvider);
        Check.IsNotNull(eventQueue);
        Check.IsNotNull(appContext);

        _serviceProvider = serviceProvider;
        _eventQueue = eventQueue;
        _appContext = appContext;
    }

    public void Post<TScoped>(CancellationToken ct) where TScoped : IRevitEvent
    {
        _eventQueue.Post((lapp, lct) =>
        {
            // Pushed before the scope is created and, declared first, disposed after it, so the
            // application stays current while TScoped is built, runs and is disposed.
            using var _ = _appContext.PushCurrentApplication(new RevitCurrentUIApplication(lapp));
            using var scope = new ScopedHolder<TScoped>(_serviceProvider);
            scope.Value.Execute(lct);
        }, ct);
    }

    public void Post<TScoped, TArg>(TArg argument, CancellationToken ct) where TScoped : IRevitEventWithArg<TArg>
    {
        _eventQueue.Post<TArg>((lapp, larg, lct) =>
        {
            using var _ = _appContext.PushCurrentApplication(new RevitCurrentUIApplication(lapp));
            using var scope = new ScopedHolder<TScoped>(_serviceProvider);
            scope.Value.Execute(larg, lct);
        }, argument, ct);
    }

    public async Task ExecuteAsync<TScoped>(CancellationToken ct) where TScoped : IRevitEvent
    {
        // Goes through the queue's action overload, which wraps the work in a function returning
        // true and discards the value.
        await _eventQueue.ExecuteAsync(ExecuteAsyncInternal<TScoped>, ct).ConfigureAwait(false);
    }

    public async Task<TResult> ExecuteAsync<TScoped, TResult>(CancellationToken ct)
        where TScoped : IRevitEventWithResult<TResult>
    {
        var result = await _eventQueue.ExecuteAsync<TResult>(ExecuteAsyncInternal<TScoped, TResult>, ct).ConfigureAwait(false);
        return result;
    }

    public async Task ExecuteAsync<TScoped, TArg>(TArg arg, CancellationToken ct) where TScoped : IRevitEventWithArg<TArg>
    {
        await _eventQueue.ExecuteAsync<TArg>(ExecuteAsyncInternal<TScoped, TArg>, arg, ct)
            .ConfigureAwait(false);
    }

    public async Task<TResult> ExecuteAsync<TScoped, TArg, TResult>(TArg arg, CancellationToken ct)
        where TScoped : IRevitEventWithArgAndResult<TArg, TResult>
    {
        // The method group converts to the queue's delegate type; the result is computed on the
        // queue's worker and handed back here.
        var result = await _eventQueue.ExecuteAsync<TArg, TResult>(ExecuteAsyncInternal<TScoped, TArg, TResult>, arg, ct)
            .ConfigureAwait(false);
        return result;
    }

    public void Shutdown()
    {
        // Shuts down the shared queue itself, which stops work for every other user of that queue,
        // not just this wrapper.
        _eventQueue.Shutdown();
    }

    private void ExecuteAsyncInternal<TScoped>(IUIApplication lapp, CancellationToken lct)
        where TScoped : IRevitEvent
    {
        using var _ = _appContext.PushCurrentApplication(new RevitCurrentUIApplication(lapp));
        using var scope = new ScopedHolder<TScoped>(_serviceProvider);
        scope.Value.Execute(lct);
    }

    private TResult ExecuteAsyncInternal<TScoped, TResult>(IUIApplication lapp, CancellationToken lct)
        where TScoped : IRevitEventWithResult<TResult>
    {
        using var _ = _appContext.PushCurrentApplication(new RevitCurrentUIApplication(lapp));
        using var scope = new ScopedHolder<TScoped>(_serviceProvider);
        var result = scope.Value.Execute(lct);
        return result;
    }

    private void ExecuteAsyncInternal<TScoped, TArg>(IUIApplication lapp, TArg larg, CancellationToken lct)
        where TScoped : IRevitEventWithArg<TArg>
    {
        using var _ = _appContext.PushCurrentApplication(new RevitCurrentUIApplication(lapp));
        using var scope = new ScopedHolder<TScoped>(_serviceProvider);
        scope.Value.Execute(larg, lct);
    }

    private TResult ExecuteAsyncInternal<TScoped, TArg, TResult>(IUIApplication lapp, TArg larg, CancellationToken lct)
        where TScoped : IRevitEventWithArgAndResult<TArg, TResult>
    {
        using var _ = _appContext.PushCurrentApplication(new RevitCurrentUIApplication(lapp));
        using var scope = new ScopedHolder<TScoped>(_serviceProvider);
        var result = scope.Value.Execute(larg, lct);
        return result;
    }

    /// <summary>
    /// Owns one service scope and the TScoped value obtained from that scope's provider for the
    /// duration of a single unit of work.
    /// </summary>
    private sealed class ScopedHolder<TScoped> : IDisposable
    {
        private readonly IServiceScope _scope;

        public ScopedHolder(IServiceProvider provider)
        {
            _scope = provider.CreateScope();
            Value = _scope.ServiceProvider.Create<TScoped>();
        }

        public TScoped Value { get; }

        public void Dispose()
        {
            (Value as IDisposable)?.Dispose();
            _scope.Dispose();
        }
    }
}
