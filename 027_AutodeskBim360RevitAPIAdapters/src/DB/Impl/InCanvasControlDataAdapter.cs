/*
 * Wraps Revit in-canvas control data. It can be built from an existing Revit object or from an
 * image path and a wrapped point, and it caches the adapter for the position.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class InCanvasControlDataAdapter : RevitAdapter<RevitDB.InCanvasControlData>, IInCanvasControlData
    {
        /// <summary>
        /// Cache of the position adapter, created on first read; it is cleared on every set so that
        /// the next read wraps the newly stored Revit point.
        /// </summary>
        private IXYZ _position;
        /// <summary>
        /// The Revit object is created first and then handed to the other constructor, so both
        /// paths end up wrapping a Revit instance.
        /// </summary>
        public InCanvasControlDataAdapter(string imagePath, IXYZ position) :
            this(new RevitDB.InCanvasControlData(imagePath, position.ToRevit<RevitDB.XYZ>()))
        {
        }

        public InCanvasControlDataAdapter(RevitDB.InCanvasControlData instance) : base(instance)
        {
        }

        public string ImagePath => Instance.ImagePath;

        public IXYZ Position
        {
            get
            {
                if (_position == null)
                {
                    _position = new XYZAdapter(Instance.Position);
                }

                return _position;
            }
            set
            {
                Check.IsNotNull(value, nameof(value));
                Instance.Position = value.ToRevit<RevitDB.XYZ>();
                // The cache is cleared rather than set to value, so Position then returns an
                // adapter over the point Revit stored, not the caller's object.
                _position = null;
            }
        }
    }
}
