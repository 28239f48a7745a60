/*
 * Marks a model version kind that adds no fields to Bim360FileVersion.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Bim360
{
    public class Bim360C4RModelVersion :  Bim360FileVersion
    {
    }
}
