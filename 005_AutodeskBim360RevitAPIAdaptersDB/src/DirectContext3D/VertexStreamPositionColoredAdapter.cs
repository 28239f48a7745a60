/*
 * Adapts the Revit colored vertex stream. AddVertex unwraps the adapter vertex to a Revit
 * VertexPositionColored through ToRevit. It then hands that vertex to the wrapped stream, which
 * the RevitAdapter base holds as Instance. ExcludeFromCodeCoverage keeps coverage tools from
 * counting this class.
 */
using System.Diagnostics.CodeAnalysis;
using ARDC = Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Adapter for Revit API class VertexStreamPositionColored
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class VertexStreamPositionColoredAdapter : RevitAdapter<ARDC.VertexStreamPositionColored>, IVertexStreamPositionColored
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance">VertexStreamPositionColored instance</param>
        public VertexStreamPositionColoredAdapter(ARDC.VertexStreamPositionColored instance)
            : base(instance)
        {
        }

        #region IVertexStreamPositionColored
        /// <see cref="Autodesk.Revit.DB.DirectContext3D.VertexStreamPositionColored.AddVertex"/>
        public void AddVertex(IVertexPositionColored vertex)
        {
            // A null vertex throws NullReferenceException here, before the Revit call is reached.
            Instance.AddVertex(vertex.ToRevit<ARDC.VertexPositionColored>());
        }
        #endregion
    }
}
