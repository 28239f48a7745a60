/*
 * Puts the overview web browser inside this WPF element, makes the browser resize itself whenever
 * the element's size changes, and hands this element to Revit's dockable pane data as the control
 * to show.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    /// <summary>
    /// Interaction logic for OverviewPanePage.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class OverviewPanePage : IOverviewPanePage
    {
        public OverviewPanePage(IOverviewWebBrowser content)
        {
            Content = content;
            SizeChanged += OverviewPane_SizeChanged;
            // Gives UI automation tools a fixed id for this element, so they can find the overview
            // pane.
            SetValue(AutomationProperties.AutomationIdProperty,
                "Autodesk.Bim360.Revit.Issues.Addin.OverviewPanePage");
        }

        private void OverviewPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The browser passed to the constructor must also implement IRiaWebBrowser, or this
            // cast throws on the first size change.
            var refreshableBrowser = (IRiaWebBrowser) Content;
            refreshableBrowser.ForceResize();
        }

        public void SetFrameworkElement(IDockablePaneProviderData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            data.FrameworkElement = this;
        }
    }
}
