using System.Linq;
using Autodesk.Bim360.DesktopConnector.Issues.Adapters;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    public partial class DesktopConnectorFacade
    {
        private sealed partial class FileForgeProperties
        {
            /// <summary>
            /// Each required property must come back exactly once with a value: a missing one means
            /// the file has no cloud identity, a repeated one is a reply the facade cannot read.
            /// </summary>
            private static void AssertModelProperties(IPropertyValueAdapter[] propertyValueAdapters)
            {
                foreach (var propertyDefinitionId in RequiredPropDefIds)
                {
                    var matches = propertyValueAdapters.Where(pv => pv.PropertyDefinitionId == propertyDefinitionId).ToArray();
                    if (matches.Length > 1)
                    {
                        throw new DesktopConnectorFacadeUnexpectedPropertiesException();
                    }

                    if (matches.Length == 0 || matches[0].Value == null)
                    {
                        throw new FileForgePropertiesNotFoundException();
                    }
                }
            }
        }
    }
}
