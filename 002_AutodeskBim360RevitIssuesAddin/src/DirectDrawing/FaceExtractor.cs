/*
 * Turns each face of a solid into a triangulated mesh with one normal and one colour, and marks
 * whether it belongs in the transparent pass. Arguments are checked eagerly in ExtractFaces. The
 * faces themselves are read lazily by an iterator as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    public class FaceExtractor
    {
        #region Fields
        private readonly IAdapterFactory _adapterFactory;
        public static double MinimumVolume => 0.000001;
        #endregion

        #region Public Constructors
        public FaceExtractor(IAdapterFactory adapterFactory)
        {
            _adapterFactory = adapterFactory;
        }
        #endregion

        #region Public Methods
        public IEnumerable< Tuple< MeshInfo, bool > > ExtractFaces( ISolid solid, IDocument document, IColorWithTransparency defaultColor )
        {
            if ( solid == null )
            {
                throw new ArgumentNullException( nameof( solid ) );
            }

            if ( document == null )
            {
                throw new ArgumentNullException( nameof( document ) );
            }

            // Keeping the checks outside the iterator makes null arguments throw when ExtractFaces
            // is called, not when enumeration starts.
            return ExtractFacesIterator( solid, document, defaultColor );
        }

        private IEnumerable< Tuple< MeshInfo, bool > > ExtractFacesIterator( ISolid solid, IDocument document, IColorWithTransparency defaultColor )
        {
            foreach ( var face in solid.Faces )
            {
                var transparent = false;
                // Faces with an area at or below the threshold are skipped and produce no entry.
                if ( face.Area <= MinimumVolume )
                {
                    continue;
                }

                var mesh = face.Triangulate();
                var materialId = face.MaterialElementId;
                var color = defaultColor;

                // When the face has a material, colour and transparency come from it. Revit's
                // 0-100 transparency is scaled to 0-255: for example, 50 becomes 50 / 100 * 255 =
                // 127.5, truncated to 127. If the id is valid but the element is not a material,
                // the default colour is kept and the face stays opaque.
                if ( !materialId.Equals( _adapterFactory.CreateInvalidElementId() ) )
                {
                    var element = document.GetElement( materialId );
                    if ( element is IMaterial material )
                    {
                        var materialColor = material.Color;
                        var materialTransparency = material.Transparency; // 0 - 100
                        var transparency = (uint)(materialTransparency / 100f * 255);
                        color        = _adapterFactory.CreateColorWithTransparency((uint)materialColor.Red, (uint)materialColor.Green, (uint)materialColor.Blue, transparency);
                        transparent  = transparency != 0;
                    }
                }
                else if ( color.GetTransparency() > 0 )
                {
                    // Faces without a material use the default colour. They count as transparent
                    // when that colour has any transparency, as DrawingServer's default grey with
                    // 100 does.
                    transparent = true;
                }

                var bbox         = face.GetBoundingBox();
                // The normal is taken at the centre of the face's parameter box, found by
                // averaging its minimum and maximum corners.
                var uv           = bbox.Min.Add(bbox.Max).Multiply(0.5);
                var normal       = face.ComputeNormal( uv );
                var faceMeshInfo = new MeshInfo( mesh, normal, color );

                yield return new Tuple< MeshInfo, bool >( faceMeshInfo, transparent );
            }
        }
        #endregion
    }
}
