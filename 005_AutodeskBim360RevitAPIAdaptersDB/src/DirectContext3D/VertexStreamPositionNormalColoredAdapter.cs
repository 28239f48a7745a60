/*
 * Adapts the Revit position-normal-colored vertex stream. AddVertex converts the adapter vertex
 * into a Revit VertexPositionNormalColored via ToRevit. It then passes that vertex to the stream
 * the RevitAdapter base holds as Instance. ExcludeFromCodeCoverage keeps this thin pass-through
 * out of coverage reports.
 */
using System.Diagnostics.CodeAnalysis;
using ARDC = Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Adapter for Revit API class VertexStreamPositionNormalColored
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class VertexStreamPositionNormalColoredAdapter :
        RevitAdapter<ARDC.VertexStreamPositionNormalColored>, IVertexStreamPositionNormalColored
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance">VertexStreamPositionNormalColored instance</param>
        public VertexStreamPositionNormalColoredAdapter(ARDC.VertexStreamPositionNormalColored instance)
            : base(instance)
        {
        }

        #region IVertexStreamPositionNormalColored
        /// <see cref="Autodesk.Revit.DB.DirectContext3D.VertexStreamPositionNormalColored.AddVertex"/>
        public void AddVertex(IVertexPositionNormalColored vertex)
        {
            // A null vertex throws NullReferenceException at the ToRevit call, before Revit sees
            // it.
            Instance.AddVertex(vertex.ToRevit<ARDC.VertexPositionNormalColored>());
        }
        #endregion

    }
}
