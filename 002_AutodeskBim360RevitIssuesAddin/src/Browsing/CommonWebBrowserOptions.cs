/*
 * Builds the query string added to the add-in's web page addresses. It puts the current data
 * environment in lower case first, then lets SetupOptions add the UI culture name, the fixed
 * application name "Revit", the Revit year and the add-in file version. Subclasses can override
 * SetupOptions to change or add parameters.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Extensions;

public class CommonWebBrowserOptions : ICommonWebBrowserOptions
{
    private readonly IAddinInformationProvider _addinVersionProvider;
    private readonly IAddinDataEnvironmentProvider _addinDataEnvironmentProvider;
    private readonly IRevitVersionProvider _revitVersionProvider;

    public CommonWebBrowserOptions(
        IRevitVersionProvider revitVersionProvider,
        IAddinInformationProvider addinVersionProvider,
        IAddinDataEnvironmentProvider addinDataEnvironmentProvider)
    {
        Check.IsNotNull(revitVersionProvider, nameof(revitVersionProvider));
        Check.IsNotNull(addinVersionProvider, nameof(addinVersionProvider));
        Check.IsNotNull(addinDataEnvironmentProvider, nameof(addinDataEnvironmentProvider));

        this._revitVersionProvider = revitVersionProvider;
        this._addinVersionProvider = addinVersionProvider;
        _addinDataEnvironmentProvider = addinDataEnvironmentProvider;
    }

    private string ApplicationName => "Revit";
    /// <summary>
    /// This is the Revit year reported by the provider, not an assembly version.
    /// </summary>
    private string AssemblyVersion => this._revitVersionProvider.RevitYear;

    public string GetQueryString()
    {
        var env = _addinDataEnvironmentProvider.Current;
        var parameters = new Dictionary<string, string>
        {
            { KnownQueryStringParameters.Env, env.ToString().ToLowerInvariant() },
        };

        SetupOptions(parameters);

        // The first pair is prefixed with "?" and every later pair with "&", so three pairs give
        // ?a=1&b=2&c=3. An empty dictionary would give an empty string, but the env entry is
        // always present.
        var sb = new StringBuilder();
        foreach (var entry in parameters)
        {
            sb.Append(sb.Length == 0 ? "?" : "&");
            sb.Append(entry.Key);
            sb.Append("=");
            sb.Append(entry.Value);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Dictionary.Add throws if a key already exists, so an override that adds the env key, or any
    /// key added here, gets an ArgumentException.
    /// </summary>
    protected virtual void SetupOptions(IDictionary<string, string> queryStringCollection)
    {
        Check.IsNotNull(queryStringCollection, nameof(queryStringCollection));

        CultureInfo currentCulture = CultureInfo.CurrentUICulture;
        // This is the culture name of the current UI culture, for example en-US.
        var language = currentCulture.Name;
        var pluginVersion = _addinVersionProvider.FileVersion;

        queryStringCollection.Add(KnownQueryStringParameters.Language, language);
        queryStringCollection.Add(KnownQueryStringParameters.ApplicationName, ApplicationName);
        queryStringCollection.Add(KnownQueryStringParameters.ApplicationVersion, AssemblyVersion);
        queryStringCollection.Add(KnownQueryStringParameters.PluginVersion, pluginVersion);
    }
}
