/*
 * Another model version kind with no fields beyond Bim360FileVersion.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Bim360
{
    public class Bim360InfraworksModelVersion : Bim360FileVersion
    {
    }
}
