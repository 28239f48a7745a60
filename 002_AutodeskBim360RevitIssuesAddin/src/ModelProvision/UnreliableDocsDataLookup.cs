/*
 * Returns the docs data tuple for the application's active model through DocsDataHelper. When
 * there is no active model, it returns a fixed tuple of empty values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    [ExcludeFromCodeCoverage]
    [Obsolete("Workaround the lack of association between current Revit document and its corresponding ACC model")]
    public class UnreliableDocsDataLookup : IUnreliableDocsDataLookup
    {
        private readonly IApplicationState _applicationState;

        public UnreliableDocsDataLookup(IApplicationState applicationState)
        {
            applicationState.IsNotNull(nameof(applicationState));

            _applicationState = applicationState;
        }

        public (Guid, string, string, int, string) GetUnreliableDocsDataForCurrentDocument()
        {
            if (_applicationState.ActiveModel == null)
            {
                // The no-model result is Guid.Empty, two nulls, -1 and null, so callers must check
                // it before using any element.
                return (Guid.Empty, null, null, -1, null);
            }
            return DocsDataHelper.GetDocsData(_applicationState.ActiveModel);
        }
    }
}
