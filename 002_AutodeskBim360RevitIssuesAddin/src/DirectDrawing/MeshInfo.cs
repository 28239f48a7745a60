/*
 * Holds one face's triangulated mesh with a single normal and colour. The mesh and normal are
 * fixed at construction, while the colour can be replaced later.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    public class MeshInfo
    {
        #region Public Constructors
        public MeshInfo(IMesh mesh, IXYZ normal, IColorWithTransparency color)
        {
            Mesh                = mesh;
            Normal              = normal;
            ColorWithTransparency = color;
        }
        #endregion

        #region Public Properties
        public IMesh Mesh { get; }
        public IXYZ Normal { get; }
        public IColorWithTransparency ColorWithTransparency { get; set; }
        #endregion
    }
}
