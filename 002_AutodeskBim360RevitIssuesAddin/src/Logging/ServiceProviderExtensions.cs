using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.Logging
{
    public static class ServiceProviderExtensions
    {
        /// <summary>
        /// The add-in's logger, created on first use.
        /// </summary>
        public static ILogger CreateLogger(this IServiceProvider serviceProvider) => serviceProvider.GetRequiredService<ILogger>();
    }
}
