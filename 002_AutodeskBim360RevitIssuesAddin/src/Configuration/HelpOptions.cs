/*
 * Holds the template that HelpLinkProvider checks and fills with a help id.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration
{
    [ExcludeFromCodeCoverage]
    public class HelpOptions
    {
        public string HelpLinkTemplate { get; set; }
    }
}
