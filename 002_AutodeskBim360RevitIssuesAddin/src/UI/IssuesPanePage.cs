/*
 * A WPF page that holds the issues web browser as its content and is handed to the host as the
 * docked pane's visual element. It sets a fixed automation id for UI automation. On every size
 * change it asks the browser to resize itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    [ExcludeFromCodeCoverage]
    public partial class IssuesPanePage : Page, IIssuesPanePage
    {
        /// <summary>
        /// Initializes a new instance of IssuesPanePage class.
        /// </summary>
        public IssuesPanePage(IIssuesWebBrowser content)
        {
            Content = content;

            SetValue(AutomationProperties.AutomationIdProperty, "Autodesk.Bim360.Revit.Issues.Addin.IssuesPanePage");
            SizeChanged += IssuesPane_SizeChanged;
        }

        private void IssuesPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var browser = Content as IRiaWebBrowser;
            browser.ForceResize();
        }

        public void SetFrameworkElement(IDockablePaneProviderData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // The page assigns itself, so the host displays this page and, through it, the
            // browser.
            data.FrameworkElement = this;
        }
    }
}
