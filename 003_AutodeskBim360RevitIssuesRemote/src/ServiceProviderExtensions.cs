/*
 * Routes Serilog output into the container's logging. It builds a Debug-level Serilog logger that
 * writes to a LogEventSink formatted by LogTextFormatter, then adds it as a provider on the
 * registered ILoggerFactory, so ILogger<T> instances from that factory reach the sink. It needs a
 * built provider whose collection registered logging, as AddRemote does.
 */
using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Remote;

/// <summary>
///     Contains extension methods for <see cref="IServiceProvider" />.
/// </summary>
public static class ServiceProviderExtensions
{
    /// <summary>
    ///     Adds Serilog extensions and <see cref="LogEventSink" /> with log formatter
    ///     <see cref="LogTextFormatter" /> to <see cref="IServiceProvider" />.
    /// </summary>
    /// <param name="serviceProvider">A service provider.</param>
    public static void AddLogging(this IServiceProvider serviceProvider)
    {
        LogTextFormatter logTextFormatter = serviceProvider.Create<LogTextFormatter>();
        LogEventSink logEventSink = serviceProvider.Create<LogEventSink>(logTextFormatter);

        Logger serilogLogger = new LoggerConfiguration().MinimumLevel.Is(LogEventLevel.Debug)
            .WriteTo.Sink(logEventSink)
            .CreateLogger();
        // GetRequiredService throws InvalidOperationException if no ILoggerFactory is registered.
        ILoggerFactory? loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
        // Passing true hands ownership to the factory, so disposing the factory also disposes this
        // Serilog logger.
        loggerFactory.AddSerilog((global::Serilog.ILogger)serilogLogger, true);
    }
}
