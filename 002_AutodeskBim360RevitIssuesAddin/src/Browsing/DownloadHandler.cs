/*
 * Handles browser downloads. Every download is allowed, each one starts with a save dialog aimed
 * at the user's desktop, and progress updates are ignored.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using CefSharp;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public class DownloadHandler : IDownloadHandler
{
    public void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem,
        IBeforeDownloadCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        if (callback.IsDisposed)
        {
            throw new ArgumentException("The callback was disposed", nameof(callback));
        }

        if (downloadItem == null)
        {
            throw new ArgumentNullException(nameof(downloadItem));
        }

        if (!downloadItem.IsValid)
        {
            throw new ArgumentException("The download item was invalid", nameof(downloadItem));
        }

        // The proposed path is the desktop folder joined with the file name the browser suggests,
        // e.g. report.pdf becomes <Desktop>/report.pdf; showDialog: true lets the user change it
        // before saving.
        var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        var downloadPath = Path.Combine(desktop, downloadItem.SuggestedFileName);

        callback.Continue(downloadPath, showDialog: true);
    }

    /// <summary>
    /// Returning true permits every download request, whatever the URL or method.
    /// </summary>
    [ExcludeFromCodeCoverage] // The default settings are fine
    public bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod)
    {
        return true;
    }

    [ExcludeFromCodeCoverage] // Ignore this event handler
    public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem,
        IDownloadItemCallback callback)
    {
    }
}
