/*
 * Builds help links by filling the {HID} placeholder of a configured template, which the
 * constructor requires to be non-blank.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Extensions;
using Microsoft.Extensions.Options;

namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration
{
    public class HelpLinkProvider : IHelpLinkProvider
    {
        private readonly string _template;

        public HelpLinkProvider(IOptions<HelpOptions> options)
        {
            Check.IsNotNull(options, nameof(options));
            Check.IsNotNull(options.Value, nameof(options.Value));
            Check.IsNotNullOrWhitespace(options.Value.HelpLinkTemplate, nameof(options.Value.HelpLinkTemplate));
            _template = options.Value.HelpLinkTemplate;
        }

        public string GetHelpLink(string hidValue = null)
        {
            // A null or whitespace argument falls back to Constants.IssueAddinHID. Replace fills
            // every {HID} occurrence, so "a{HID}b" with "X" gives "aXb".
            var hid = string.IsNullOrWhiteSpace(hidValue) ? Constants.IssueAddinHID : hidValue;
            return _template.Replace("{HID}", hid);
        }
    }
}
