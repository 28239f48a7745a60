using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System;
using System.Linq;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Provides access to the model default units.
    /// </summary>
    public class ModelUnitsProvider : IModelUnitsProvider
    {
        private readonly ISpecTypeIdStatic _specTypeIdAdapter;
        private readonly IUnitTypeIdStatic _unitTypeIdAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelUnitsProvider"/> class.
        /// </summary>
        /// <param name="specTypeIdAdapter">Reference to spec type Id static class.</param>
        /// <param name="unitTypeIdAdapter">Reference to Unit type Id.</param>
        public ModelUnitsProvider(
            ISpecTypeIdStatic specTypeIdAdapter,
            IUnitTypeIdStatic unitTypeIdAdapter)
        {
            _specTypeIdAdapter = specTypeIdAdapter;
            _unitTypeIdAdapter = unitTypeIdAdapter;
        }

        /// <inheritdoc/>
        public bool IsMetric(IDocument currentDocument)
        {
            if (currentDocument is null)
            {
                throw new ArgumentNullException(nameof(currentDocument));
            }

            var currentUnit = currentDocument.GetUnits().GetFormatOptions(_specTypeIdAdapter.Length).GetUnitTypeId();

            // Evaluates the supported metric units.
            var metricUnits = new[]
            {
                _unitTypeIdAdapter.Meters,
                _unitTypeIdAdapter.Decimeters,
                _unitTypeIdAdapter.Centimeters,
                _unitTypeIdAdapter.Millimeters,
                _unitTypeIdAdapter.MetersCentimeters
            };

            return metricUnits.Any(u => u.NameEquals(currentUnit));
        }
    }
}
