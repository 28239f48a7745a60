/*
 * View display styles; Undefined is the default zero value of this enum.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public enum DisplayStyle
	{
		Undefined,
		Wireframe,
		HLR,
		Shading,
		ShadingWithEdges,
		Rendering,
		Realistic,
		FlatColors,
		RealisticWithEdges,
		Raytrace
	}
}
